/*
 * Lists the display styles; CheckBoxes has value 0 and is therefore the default.
 */
namespace Independentsoft.Graph.Sites
{
    public enum ChoicesDisplayAs
    {
        CheckBoxes,
        DropDownMenu,
        RadioButtons
    }
}
