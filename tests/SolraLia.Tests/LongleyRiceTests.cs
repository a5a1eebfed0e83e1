using System;
using System.ComponentModel;
using System.Reflection;
using LibPropagation;
using Xunit;

namespace SolraLia.Tests
{
    // LibPropagation: Longley-Rice ITM 1.2.2 (LongleyRice122) on the NTIA QKPFL test profile that
    // LongleyRiceTest holds (Crystal Palace to Mursley, 156 x 499 m). Both are found by name, as the
    // program finds them ([PropagationModel] names the calculator, MainForm calls TestProfile).
    public class LongleyRiceTests
    {
        // Published QKPFL output: basic transmission loss (dB) by sample set, reliability and confidence (%).
        [Theory]
        [InlineData(1, 50.0, 50.0, 135.8)]
        [InlineData(2, 10.0, 90.0, 159.5)]
        public void TestProfileMatchesPublishedLoss(int a_Set, double a_Reliability, double a_Confidence, double a_PublishedLoss)
        {
            Assembly propagation = typeof(PropagationModelAttribute).Assembly;
            Type calculator = propagation.GetType("LibPropagation.LongleyRice122");
            Assert.NotNull(calculator);
            Assert.NotNull(calculator.GetInterface("LibPropagation.IPropagationCalculator"));

            Type test = propagation.GetType("LibPropagation.LongleyRiceTest");
            Assert.NotNull(test);
            double loss = (double)test.GetMethod("TestProfile").Invoke(null, new object[] { a_Set, a_Reliability, a_Confidence, 0 });

            Assert.InRange(loss, a_PublishedLoss - 0.1, a_PublishedLoss + 0.1);
        }

        [Fact]
        public void ResetInThePropertyGridRestoresThePhysicalDefaults()
        {
            // As Reset in the model's property grid: each value goes back to what a new model holds.
            LongleyRiceProperties fresh = new LongleyRiceProperties();
            LongleyRiceProperties edited = new LongleyRiceProperties();
            edited.Conductivity = 0.01;
            edited.DielectricConstant = 25;
            edited.Refractivity = 301;
            edited.Polarization = LongleyRice122.PolarizationEnum.Horizontal;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(edited);
            foreach (string name in new[] { "Conductivity", "DielectricConstant", "Refractivity", "Polarization" })
            {
                properties[name].ResetValue(edited);
                Assert.Equal(properties[name].GetValue(fresh), properties[name].GetValue(edited));
            }
        }
    }
}
