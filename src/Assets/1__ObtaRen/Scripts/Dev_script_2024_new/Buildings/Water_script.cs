using MoreMountains.Feedbacks;
using UnityEngine;

public class Water_script : MonoBehaviour
{
    public int startIndex; //시작 인덱스
    public int endIndex; //끝 인덱스
    public Transform[] sprites; //스크롤할 스프라이트들
    public float viewHeight; //스프라이트 y값 길이, y값 측정을 위해 사용
    public float speed;

    void Update()
    {
        Vector3 curPos = transform.position; //현재 위치
        Vector3 nextPos = Vector3.down * speed * Time.deltaTime; // Vector3.down은 (0,-1,0)을 리턴함, 매초마다 speed만큼 아래로 이동
        transform.position = curPos + nextPos;
//if문은 스크롤링의 경계선을 벗어났을 때 실행된다.
        if (sprites[endIndex].position.y < viewHeight * (-1)) //끝 인덱스 스프라이트가 아래 경계선을 벗어나면
        {
            Vector3 backSpritePos = sprites[startIndex].localPosition;
            Vector3 frontSpritePos = sprites[endIndex].localPosition;
            sprites[endIndex].transform.localPosition = backSpritePos + Vector3.up * (viewHeight);

            int startIndexSave = startIndex; //startIndex를 잠시 저장
            startIndex = endIndex; //끝 인덱스를 시작 인덱스로
            endIndex = (startIndexSave - 1 == -1)
                ? sprites.Length - 1
                : startIndexSave - 1; // startIndex-1을 하여 endIndex인덱스에 넣으며, startIndex가 없으면 배열에서 가장 마지막 인덱스를 넣어준다                                       
        }
    }

    void Awake()
    {

    }
}
