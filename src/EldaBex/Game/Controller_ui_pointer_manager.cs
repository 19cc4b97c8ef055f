/*
 * Gives the first active object in controllable_objects a working UI pointer. Awake caches one
 * pointer per object by index, and Update then enables the pointer of the first active object and
 * disables the pointers of all objects listed after it.
 */
using UnityEngine;

public class Controller_ui_pointer_manager : MonoBehaviour
{
    public static Controller_ui_pointer_manager instance;

    public GameObject[] controllable_objects;
    protected Controller_UI_pointer[] pointers;

    public Controller_UI_pointer[] Pointers
    {
        get { return pointers; }
    }

    private void Awake()
    {
        instance = this;

        pointers = new Controller_UI_pointer[controllable_objects.Length];

        for(int i=0; i<pointers.Length; i++)
        {
            pointers[i] = controllable_objects[i].GetComponent<Controller_UI_pointer>();
        }
    }
    private void Update()
    {
        // Stays -1 when no object is active; the check below then leaves every pointer as it is.
        int index = -1;

        for (int i = 0; i < controllable_objects.Length; i++)
        {
            if (controllable_objects[i].activeSelf)
            {
                index = i;
                break;
            }
        }
        if (index >= 0)
        {
            pointers[index].enabled = true;

            // Pointers before index belong to inactive objects and are not touched.
            for (int j = (index + 1); j < pointers.Length; j++)
            {
                pointers[j].enabled = false;
            }
        }


    }


}
