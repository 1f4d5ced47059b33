/*
 * Lists three colors; Red has value 0, so an unset field reads as Red.
 */
namespace Independentsoft.Graph.Sites
{
    public enum ChoiceColor
    {
        Red,
        Blue,
        Green
    }
}
