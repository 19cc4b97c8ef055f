using UnityEngine;

/// <summary>
/// 독버섯 모델 : 포자에서 자라난 작은 버섯인지 표시 (풀로 돌아가면 초기화)
/// </summary>
public class Mushroom_model_script : MonoBehaviour
{
    public bool is_sporeMushroom;

    private void OnDisable()
    {
        is_sporeMushroom = false;
    }
}
