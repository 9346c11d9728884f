/// <summary>
/// Empty class with no members and no behaviour.
/// </summary>
public class ConstVariables
{

}
