/*
 * Lists the color themes; Teal has value 0 and is the default, and None comes last.
 */
namespace Independentsoft.Graph.Groups
{
    public enum GroupColorTheme
    {
        Teal,
        Purple,
        Green,
        Blue,
        Pink,
        Orange,
        Red,
        None
    }
}
