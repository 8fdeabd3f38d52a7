/// <summary>
/// An empty internal class with no members or behavior.
/// </summary>
internal class EmptyMarker
{
}
