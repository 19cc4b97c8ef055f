// The tutorial pop-up steps, written from TutorialPopUp (cast from its pop-up index, in the order its switch handles them).
public enum TutorialList
{
    Move,
    Skill,
    Dash,
    Attack
}
