using System;

namespace LibCore.Helpers
{
    public static class ScaleHelper
    {
        /// <summary>
        /// Calculates the value of a "human readable" step. Useful for scaling. 
        /// </summary>
        /// <param name="a_Range">(max - min) of the range of values requiring scaling</param>
        /// <param name="a_NumSteps">the number of steps desired</param>
        /// <returns>a value representing a "human readable" step.</returns>
        public static double CalculateHumanReadableStep(double a_Range, double a_NumSteps)
        {

            // Both arguments must be positive, because Log10 of zero or a negative value gives
            // -Infinity or NaN.
            double prelimStepSize = a_Range / a_NumSteps;
            double log = Math.Floor(Math.Log10(prelimStepSize));
            double magnitude = Math.Pow(10, log);
            // Rounds to the nearest whole number, which is then raised to 2, 5 or 10. For example,
            // range 37 over 10 steps gives 3.7, which rounds to 4 and returns 5.
            double nonFractionalStep = (int)(prelimStepSize / magnitude + 0.5);
            if (nonFractionalStep > 5) nonFractionalStep = 10;
            else if (nonFractionalStep > 2) nonFractionalStep = 5;
            else if (nonFractionalStep > 1) nonFractionalStep = 2;
            return nonFractionalStep * magnitude;
        }
    }
}
