/// <summary>
/// Marks a field that the scene must fill.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class RequiredAttribute : System.Attribute {
}
