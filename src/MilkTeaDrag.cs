/// <summary>
/// A drink is served to a customer the same way as a food.
/// </summary>
public class MilkTeaDrag : DragToCustorms
{
}
