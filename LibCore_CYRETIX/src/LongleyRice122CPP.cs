/// <summary>
/// Declares an internal class that has no fields or methods.
/// </summary>
class LongleyRice122CPP
{
}
