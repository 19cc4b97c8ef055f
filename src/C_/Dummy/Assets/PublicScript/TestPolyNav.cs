using UnityEngine;

public class TestPolyNav : MonoBehaviour
{
    /// <summary>
    /// World-space point checked each frame; PolyNav2D.current must exist or this throws.
    /// </summary>
    public Vector2 position;

    private void Update()
    {
        //? 반드시, PolyNav2D 컴포넌트를 가진 gameobject가 선택되어 있어야 함.
        //? 월드 좌표로 체크함. 
        var result = PolyNav.PolyNav2D.current.PointIsValid(position);
        if (!result)
        {
            //! 사용할 위치가 PolyNav에 없는 곳이다. 
            //! 현재 포지션을 원점으로 해서 돌고 싶다면.
            Debug.Log("Not In PolyNav return");
            return;
        }
    }
}
