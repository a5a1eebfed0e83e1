namespace SolraLia
{
    /// <summary>
    /// The properties TestClass offers to the inspectors.
    /// </summary>
    public interface ITestClass
    {
        string Name { get; set; }
        int Value1 { get; set; }
        double Value2 { get; set; }
        System.Drawing.Color Color { get; set; }
    }
}
