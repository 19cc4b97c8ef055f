// The game's input and aim enums, written from their callers (Input_device_checker, the input changers, controller guides).

//입력 장치: Input_device_checker 는 GamePad / M_K 만 기록함. 나머지 이름은 같은 값 (마우스+키보드)
public enum Input_type
{
    GamePad,
    M_K,
    MK = M_K,
    PC = M_K,
    Keyboard = M_K,
    KeyBoard = M_K,
    Keyboard_Mouse = M_K,
    Keyboard_and_Mouse = M_K,
    KeyboardMouse = M_K
}

//자동 조준: 저장되는 값은 None / Full. Off = None, Semi = Full
public enum Auto_aim_mode
{
    None,
    Full,
    Off = None,
    Semi = Full
}
