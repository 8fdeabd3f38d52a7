internal class EmptyMarker
{
}
