/*
 * In Start, sets obj to local scale 2 and activates it. b only picks the order: when b is true,
 * components that read scale in their OnEnable see 2; when false, they see the previous scale.
 */
using UnityEngine;

public class Scale_Test : MonoBehaviour
{
    [SerializeField] public GameObject obj;
    [SerializeField] public bool b;
    private void Start()
    {
        if(b)
        {
            obj.transform.localScale = new Vector3(2, 2, 2);
            obj.gameObject.SetActive(true);
        }
        else
        {
            obj.gameObject.SetActive(true);
            obj.transform.localScale = new Vector3(2, 2, 2);
        }
    }
}
