/*
 * Swaps the sprite on this object's Image to match the input device announced by InputEvent. PC
 * uses m_k_sprite, and GamePad uses x_box_sprite only when the first joystick name contains "box".
 * It listens only while enabled.
 */
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class Input_image_changer : MonoBehaviour
    ,MMEventListener<InputEvent>
{

    public Image image;

    public Sprite m_k_sprite;
    public Sprite x_box_sprite;
    public Sprite ps_sprite;

    // Start is called before the first frame update
    void Start()
    {
        // Start replaces any Image assigned in the inspector with this object's own Image
        // component.
        image = GetComponent<Image>();
    }

    void OnEnable()
    {
        this.MMEventStartListening<InputEvent>();
    }

    void OnDisable()
    {
        this.MMEventStopListening<InputEvent>();
    }

    public void OnMMEvent(InputEvent eventType)
    {
        switch(eventType.EventType)
        {
            case Input_type.PC:
                if(m_k_sprite != null)
                {
                    image.sprite = m_k_sprite;
                    
                    
                }

                break;
            case Input_type.GamePad:
                // GamePad events need at least one entry in GetJoystickNames, because names[0] is
                // indexed directly. A name without "box" leaves the sprite unchanged.
                string[] names = Input.GetJoystickNames();
                if (!string.IsNullOrEmpty(names[0]) && names[0].Contains("box"))
                {
                    if (x_box_sprite != null)
                    {
                        image.sprite = x_box_sprite;
                    }

                }
             
                
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
