/*
 * Holds coax cable loss tables, given in dB per 100 m against frequency in MHz, and turns a cable
 * type index, a frequency and a length into a total loss in dB. The constructor builds two
 * parallel lists in which slot 0 is null and slots 1 to 20 point to the frequency and attenuation
 * arrays of each type. CalculateCoaxAttenuation reads both lists and CoaxCableType_NumPoint at the
 * same index. It then returns 0, the last table value, an exact table value, or a value from
 * LinearInterpolation between the two bracketing points, scaled by length / 100. The tables are
 * filled when the object is constructed, so every call works on a fully built instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LibCore_CYRETIX;

namespace LibPropagation
{
  // CoaxCable Attenuation [dB/100m]
  public class CoaxCable
  {
    /// <summary>
    /// Holds 21 display names, annotated 0 to 20, the same count as CoaxCableType_NumPoint and the
    /// two table lists; nothing in this class reads it by index, and DefaultCableType returns its
    /// entry at position 8.
    /// </summary>
    public string[] CoaxCableTypes = new string[]
    {
      "None"      , // 0 index
      "1/4 Flx"   , // 1 index
      "3/8 LL"    ,
      "3/8"       ,
      "1/2 Flx0"  ,
      "1/2 LL"    ,
      "1/2 Air"   ,
      "1/2"       ,
      "7/8 LL"    ,
      "7/8 Air0"  ,
      "7/8"       , // 10 index
      "1.25 LL"   ,
      "1.63 LL"   ,
      "1.63 Air"  ,
      "2.25 LL"   ,
      "2.25 Air"  ,
      "3.0 Air"   ,
      "3.125 Air" ,
      "4.125 Air" ,
      "5.0 Air"   ,
      "6.125 Air" // 20 index
    };

    /// <summary>
    /// Gives the point count that CalculateCoaxAttenuation uses for each type index, and its length
    /// (21) is also the bound on accepted indices. Entry 0 is 0, so type 0 gives no loss; each
    /// other entry equals the length of that type's frequency array, e.g. 44 for type 1 and 13 for
    /// types 19 and 20. If a table is edited, this count must change with it, because the
    /// last-point test reads element count minus one.
    /// </summary>
    private int[] CoaxCableType_NumPoint = new int[] 
    { // 20 index
      0, 44, 38, 39, 37, 36, 37, 35, 34, 34, 39, 32, 31, 32, 30, 30, 28, 26, 14, 13, 13
    };

    // Tables Start
    // Mixture
    private float[] CoaxCableType_01_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f, 10000f, 12000f, 13000f, 14000f, 16000f, 18000f, 19000f, 20000f
    };
    /// <summary>
    /// Element i is the dB/100 m loss at element i of CoaxCableType_01_Freqs; both arrays hold 44
    /// values, rising from 0.406 at 0.5 MHz to 108 at 20000 MHz.
    /// </summary>
    private float[] CoaxCableType_01_Attens = new float[] 
    {
      0.406f, 0.574f, 0.706f, 0.813f, 1.82f, 2.59f, 3.18f, 4.1f, 5.47f, 5.87f, 6.1f, 7.21f, 7.8f, 8.36f, 10.3f, 12f, 12.7f, 13.5f, 13.6f, 14.8f, 16.1f, 17.3f,
      17.5f, 18.3f, 19f, 19.5f, 22f, 24.2f, 25.9f, 28.4f, 30.6f, 35.4f, 41.6f, 47.2f, 52.4f, 62f, 70.8f, 79f, 83f, 86.9f, 94.4f, 101f, 104f, 108f
    };
    // 1/2"   F type
    private float[] CoaxCableType_02_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f, 10000f, 12000f, 13000f
    };
    /// <summary>
    /// This table has no value at 2 MHz (0.403 at 1.5 MHz is followed by 1.05 at 10 MHz), so its
    /// frequency table above leaves 2 MHz out and runs on to 13000 MHz.
    /// </summary>
    private float[] CoaxCableType_02_Attens = new float[] 
    {
      0.232f, 0.331f, 0.403f, 1.05f, 1.49f, 1.84f, 2.39f, 3.19f, 3.41f, 3.54f, 4.19f, 4.52f, 4.88f, 6.03f, 7.05f, 7.51f, 7.94f, 8.03f, 8.76f, 9.51f, 10.2f, 10.4f,
      10.8f, 11.2f, 11.5f, 13f, 14.4f, 15.5f, 16.9f, 18.4f, 21.4f, 25.3f, 28.9f, 32.3f, 38.3f, 43.9f, 49.5f, 52.1f
    };

    /// <summary>
    /// Frequencies must stay strictly ascending in every table, because CalculateCoaxAttenuation
    /// finds a frequency with Array.BinarySearch and reads the neighbours on either side of the
    /// insertion point.
    /// </summary>
    private float[] CoaxCableType_03_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f, 10000f, 12000f, 13000f
    };
    /// <summary>
    /// Has 39 values aligned with CoaxCableType_03_Freqs; at 1000 MHz (index 25) the entry is 12.8,
    /// so 50 m of this type gives 6.4 dB.
    /// </summary>
    private float[] CoaxCableType_03_Attens = new float[] 
    {
      0.26f, 0.369f, 0.452f, 0.522f, 1.17f, 1.67f, 2.05f, 2.66f, 3.55f, 3.79f, 3.95f, 4.68f, 5.05f, 5.43f, 6.72f, 7.82f, 8.33f, 8.81f, 8.92f, 9.71f, 10.5f, 11.3f,
      11.5f, 12f, 12.5f, 12.8f, 14.5f, 16f, 17.2f, 18.8f, 20.3f, 23.7f, 28f, 31.9f, 35.6f, 42.3f, 48.6f, 54.4f, 57.3f
    };
    // 1/2" LtTyp - 
    private float[] CoaxCableType_04_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f, 10000f
    };
    /// <summary>
    /// The last point is 10000 MHz at 47.9; any request at or above it returns 47.9 per 100 m, with
    /// no extrapolation beyond the table.
    /// </summary>
    private float[] CoaxCableType_04_Attens = new float[] 
    {
      0.23f, 0.327f, 0.4f, 0.462f, 1.04f, 1.48f, 1.82f, 2.37f, 3.18f, 3.37f, 3.54f, 4.19f, 4.56f, 4.88f, 6.1f, 7.11f, 7.57f, 8.03f, 8.13f, 8.89f, 9.67f, 10.4f,
      10.5f, 11f, 11.5f, 11.8f, 13.4f, 14.9f, 16f, 17.6f, 19.1f, 22.3f, 26.5f, 30.5f, 34.4f, 41.3f, 47.9f
    };

    //9/16" LDF2-50 - 3525    
    private float[] CoaxCableType_05_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f
    };
    /// <summary>
    /// Past 2000 MHz these values step in whole dB (12, 14, 16, 19, 21, 25), so results there
    /// follow those coarser steps.
    /// </summary>
    private float[] CoaxCableType_05_Attens = new float[] 
    {
      0.147f, 0.209f, 0.259f, 0.298f, 0.675f, 0.961f, 1.18f, 1.53f, 2.05f, 2.19f, 2.28f, 2.71f, 2.93f, 3.15f, 3.9f, 4.56f, 4.85f, 5.15f, 5.21f, 5.67f, 6.16f, 6.66f,
      6.75f, 7.08f, 7.34f, 7.54f, 8.53f, 9.48f, 10f, 11f, 12f, 14f, 16f, 19f, 21f, 25f
    };
    //3/4" LDF1-50
    private float[] CoaxCableType_06_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f, 10000f
    };
    private float[] CoaxCableType_06_Attens = new float[] 
    {
      0.181f, 0.256f, 0.314f, 0.36f, 0.813f, 1.15f, 1.42f, 1.84f, 2.45f, 2.62f, 2.72f, 3.23f, 3.47f, 3.74f, 4.59f, 5.34f, 5.7f, 6.03f, 6.1f, 6.62f, 7.18f, 7.74f,
      7.84f, 8.2f, 8.53f, 8.69f, 9.81f, 10.8f, 11.6f, 12.6f, 13.7f, 15.8f, 18.6f, 21.2f, 23.5f, 27.8f, 31.8f
    };
    //7/8" LDF4-50
    private float[] CoaxCableType_07_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f
    };
    private float[] CoaxCableType_07_Attens = new float[] 
    {
      0.198f, 0.28f, 0.343f, 0.397f, 0.895f, 1.27f, 1.57f, 2.04f, 2.73f, 2.92f, 3.04f, 3.61f, 3.9f, 4.2f, 5.21f, 6.09f, 6.49f, 6.88f, 6.97f, 7.6f, 8.27f, 8.91f,
      9.06f, 9.48f, 9.87f, 10.1f, 11.5f, 12.7f, 13.7f, 15f, 16.3f, 19.1f, 22.8f, 26.1f, 29.3f
    };
    //Heliax LDF2-50 - 3/4
    private float[] CoaxCableType_08_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f
    };
    private float[] CoaxCableType_08_Attens = new float[] 
    {
      0.078f, 0.114f, 0.141f, 0.16f, 0.367f, 0.521f, 0.643f, 0.822f, 1.118f, 1.194f, 1.243f, 1.47f, 1.59f, 1.71f, 2.13f, 2.49f, 2.65f, 2.81f, 2.84f, 3.1f, 3.38f, 3.64f
      , 3.67f, 3.87f, 4f, 4.1f, 4.65f, 5.18f, 5.54f, 6.1f, 6.62f, 7.77f, 9.21f, 10.59f
    };
    //LDF2-50 - 1/2
    private float[] CoaxCableType_09_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f
    };
    private float[] CoaxCableType_09_Attens = new float[] 
    {
      0.08f, 0.113f, 0.139f, 0.16f, 0.36f, 0.515f, 0.633f, 0.823f, 1.1f, 1.17f, 1.22f, 1.46f, 1.57f, 1.69f, 2.1f, 2.46f, 2.62f, 2.77f, 2.81f, 3.07f, 3.31f, 3.57f
      , 3.64f, 3.8f, 3.97f, 4.06f, 4.62f, 5.11f, 5.51f, 6.06f, 6.56f, 7.71f, 9.15f, 10.5f
    };
    //9/16" Superflex 200-06PP F
    private float[] CoaxCableType_10_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f, 4000f, 5000f, 6000f, 8000f, 10000f, 12000f, 13000f
    };
    private float[] CoaxCableType_10_Attens = new float[] 
    {
      0.105f, 0.149f, 0.183f, 0.211f, 0.48f, 0.686f, 0.848f, 1.109f, 1.5f, 1.61f, 1.68f, 2f, 2.17f, 2.35f, 2.95f, 3.47f, 3.72f, 3.95f, 4.01f, 4.4f, 4.82f, 5.22f,
      5.31f, 5.58f, 5.83f, 5.97f, 6.85f, 7.67f, 8.3f, 9.21f, 10.08f, 11.99f, 14.55f, 16.95f, 19.25f, 23.6f, 27.8f, 31.8f, 33.8f
    };
    //3/8" Superflex200-04LL
    private float[] CoaxCableType_11_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f
    };
    /// <summary>
    /// Ends at 3000 MHz, so the flat last-value rule starts much lower here than for types 1 to 10.
    /// </summary>
    private float[] CoaxCableType_11_Attens = new float[] 
    {
      0.062f, 0.088f, 0.108f, 0.127f, 0.288f, 0.413f, 0.508f, 0.662f, 0.889f, 0.951f, 0.99f, 1.18f, 1.27f, 1.37f, 1.71f, 2.01f, 2.14f, 2.27f, 2.3f, 2.51f, 2.74f, 2.96f,
      3.01f, 3.16f, 3.28f, 3.34f, 3.83f, 4.26f, 4.59f, 5.05f, 5.51f, 6.49f
    };
    //3/8" 9913
    private float[] CoaxCableType_12_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f
    };
    private float[] CoaxCableType_12_Attens = new float[] 
    {
      0.042f, 0.062f, 0.078f, 0.088f, 0.2f, 0.29f, 0.36f, 0.47f, 0.64f, 0.68f, 0.71f, 0.85f, 0.92f, 1f, 1.25f, 1.47f, 1.57f, 1.67f, 1.69f, 1.85f, 2.03f, 2.19f,
      2.23f, 2.34f, 2.44f, 2.5f, 2.86f, 3.19f, 3.44f, 3.8f, 4.16f
    };
    //3/8" RG223
    private float[] CoaxCableType_13_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f, 2300f, 3000f
    };
    private float[] CoaxCableType_13_Attens = new float[] 
    {
      0.046f, 0.066f, 0.08f, 0.093f, 0.208f, 0.295f, 0.36f, 0.465f, 0.623f, 0.662f, 0.692f, 0.816f, 0.87f, 0.94f, 1.16f, 1.34f, 1.43f, 1.51f, 1.53f, 1.66f, 1.8f, 1.93f,
      1.96f, 2.04f, 2.12f, 2.17f, 2.42f, 2.65f, 2.85f, 3.11f, 3.34f, 3.64f
    };
    //3/8" RG223 - 
    private float[] CoaxCableType_14_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f
    };
    private float[] CoaxCableType_14_Attens = new float[] 
    {
      0.036f, 0.052f, 0.065f, 0.075f, 0.177f, 0.252f, 0.314f, 0.413f, 0.557f, 0.597f, 0.623f, 0.748f, 0.81f, 0.876f, 1.1f, 1.29f, 1.39f, 1.47f, 1.49f, 1.64f, 1.8f, 1.95f,
      1.99f, 2.09f, 2.18f, 2.24f, 2.57f, 2.88f, 3.12f, 3.44f
    };

    //LDF1-50 - 3/8
    private float[] CoaxCableType_15_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f, 1700f, 2000f
    };
    private float[] CoaxCableType_15_Attens = new float[] 
    {
      0.037f, 0.053f, 0.065f, 0.075f, 0.169f, 0.241f, 0.296f, 0.383f, 0.518f, 0.554f, 0.574f, 0.685f, 0.741f, 0.797f, 0.99f, 1.16f, 1.23f, 1.31f, 1.32f, 1.45f, 1.57f, 1.7f,
      1.73f, 1.81f, 1.88f, 1.93f, 2.19f, 2.43f, 2.62f, 2.88f
    };
    //5/16" superflex 150-04LL - 156-03
    private float[] CoaxCableType_16_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f, 1250f, 1500f
    };
    private float[] CoaxCableType_16_Attens = new float[] 
    {
      0.028f, 0.04f, 0.049f, 0.056f, 0.127f, 0.181f, 0.224f, 0.292f, 0.39f, 0.419f, 0.436f, 0.518f, 0.561f, 0.606f, 0.754f, 0.885f, 0.944f, 1f, 1.01f, 1.11f, 1.21f, 1.3f,
      1.33f, 1.39f, 1.45f, 1.48f, 1.69f, 1.88f
    };
    //1/4" RG-174
    private float[] CoaxCableType_17_Freqs = new float[] 
    {
      0.5f, 1f, 1.5f, 2f, 10f, 20f, 30f, 40f, 88f, 100f, 108f, 150f, 174f, 200f, 300f, 400f, 450f, 500f, 512f, 600f, 700f, 800f
      , 824f, 894f, 960f, 1000f
    };
    private float[] CoaxCableType_17_Attens = new float[] 
    {
      0.024f, 0.034f, 0.042f, 0.049f, 0.11f, 0.156f, 0.193f, 0.251f, 0.334f, 0.357f, 0.374f, 0.446f, 0.482f, 0.518f, 0.646f, 0.754f, 0.803f, 0.853f, 0.862f, 0.944f, 1.03f, 1.1f,
      1.12f, 1.18f, 1.23f, 1.25f
    };
    //1/4" Heliax
    private float[] CoaxCableType_18_Freqs = new float[] 
    {
      0.5f, 1f, 10f, 20f, 30f, 100f, 150f, 200f, 300f, 400f, 450f, 500f, 800f, 1000f
    };
    /// <summary>
    /// Has only 14 points; between 30 and 100 MHz a single segment (0.153 to 0.284) covers the
    /// whole span.
    /// </summary>
    private float[] CoaxCableType_18_Attens = new float[] 
    {
      0.02f, 0.028f, 0.088f, 0.125f, 0.153f, 0.284f, 0.35f, 0.41f, 0.5f, 0.59f, 0.62f, 0.66f, 0.85f, 0.96f
    };
    //7/8" "1000 Series" EW91.5-107
    private float[] CoaxCableType_19_Freqs = new float[] 
    {
      0.5f, 1f, 10f, 20f, 30f, 100f, 150f, 200f, 300f, 400f, 450f, 500f, 800f
    };
    /// <summary>
    /// Types 19 and 20 use the same 13 frequencies, ending at 800 MHz.
    /// </summary>
    private float[] CoaxCableType_19_Attens = new float[] 
    {
      0.015f, 0.021f, 0.067f, 0.095f, 0.117f, 0.218f, 0.269f, 0.31f, 0.39f, 0.45f, 0.48f, 0.51f, 0.66f
    };
    //7/8" "23" - EW23-90
    private float[] CoaxCableType_20_Freqs = new float[] 
    {
      0.5f, 1f, 10f, 20f, 30f, 100f, 150f, 200f, 300f, 400f, 450f, 500f, 800f
    };
    private float[] CoaxCableType_20_Attens = new float[] 
    {
      0.013f, 0.018f, 0.059f, 0.084f, 0.103f, 0.192f, 0.238f, 0.277f, 0.34f, 0.4f, 0.43f, 0.45f, 0.59f
    };
    // Tables End

	List<float[]> ListOfCoaxCable_FreqTables = new List<float[]>();
	/// <summary>
	/// The two lists are parallel and are filled only by the constructor: slot i of each holds type
	/// i's frequency and attenuation arrays. They store references to the field arrays, so any
	/// change to a field array shows through in lookups.
	/// </summary>
	List<float[]> ListOfCoaxCable_AttensTables = new List<float[]>();

    #region Custruct/Destruct
    /// <summary>
    /// The order of the Add calls defines the type index. Moving or dropping one call would shift
    /// every later slot out of line with CoaxCableType_NumPoint. Slot 0 is null in both lists.
    /// </summary>
    public CoaxCable()
    {
      // 1. Frequency Tables
      ListOfCoaxCable_FreqTables.Add(null);             // 0    - None 
	  ListOfCoaxCable_FreqTables.Add(CoaxCableType_01_Freqs); //  1/4" Hardline
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_02_Freqs); //  1/2" F type       DTCT
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_03_Freqs); //  1/2" LL           LDF4-50-A
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_04_Freqs); //  1/2" LLTyp        LDF4-50-B
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_05_Freqs); //  9/16" LDF2-50
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_06_Freqs); //  3/4" LDF1-50
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_07_Freqs); //  7/8" LDF4-50A
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_08_Freqs); //  3/4" Heliax LDF2-50      
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_09_Freqs); //  1/2" Heliax LDF4-50      
	  ListOfCoaxCable_FreqTables.Add(CoaxCableType_10_Freqs); //  9/16" Superflex 200-06PP F 
	  ListOfCoaxCable_FreqTables.Add(CoaxCableType_11_Freqs); //  3/8" Superflex 200-04LL 
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_12_Freqs); //  9913 RG-8
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_13_Freqs); //  RG-223
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_14_Freqs); //  3/8" RG-223    RG-223 Superflex 200-03
	  ListOfCoaxCable_FreqTables.Add(CoaxCableType_15_Freqs); //  3/8" LDF2-50
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_16_Freqs); //  156-03 5/16" superflex 150-04LL - 156-03
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_17_Freqs); //  1/4" RG-174
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_18_Freqs); //  1/4" Heliax
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_19_Freqs); //  7/8" "1000 Series" EW91.5-107
      ListOfCoaxCable_FreqTables.Add(CoaxCableType_20_Freqs); //  7/8" "23" - EW23-90


      // 2. Attenuation Tables
      ListOfCoaxCable_AttensTables.Add(null);             // 0 index - None
	  // Must be added in the same order as the frequency list so that the same index selects
	  // matching arrays.
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_01_Attens); //  1/4" Hardline
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_02_Attens); //  1/2" F
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_03_Attens); //  1/2" LL
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_04_Attens); //  1/2" LLTyp
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_05_Attens); //  9/16" LDF2-50
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_06_Attens); //  3/4" LDF1-50
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_07_Attens); //  7/8" LDF4-50A
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_08_Attens); //  3/4" Heliax
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_09_Attens); //  1/2" Heliax   
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_10_Attens); //  9/16" Superflex 200-06PP F 
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_11_Attens); //  3/8" Superflex 200-04LL 
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_12_Attens); //  9913 RG-8
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_13_Attens); //  RG-223
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_14_Attens); //  RG-223
	  ListOfCoaxCable_AttensTables.Add(CoaxCableType_15_Attens); //  3/8" LDF2-50
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_16_Attens); //  1/4" superflex 150-04LL - 156-03
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_17_Attens); //  1/4" RG-174
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_18_Attens); //  1/4" Heliax
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_19_Attens); //  7/8" "1000 Series" EW91.5-107
      ListOfCoaxCable_AttensTables.Add(CoaxCableType_20_Attens); //  7/8" "23" - EW23-90
    }
    #endregion

    #region Methods

    /// <summary>
    /// Returns the total loss in dB for a cable of the given type (index 0 to 20), frequency in MHz
    /// and length in meters. The result is the table's dB/100 m value times meters / 100, and 0 is
    /// returned for any case that cannot be looked up.
    /// </summary>
    public double CalculateCoaxAttenuation(int a_CoaxTypeIndex, float a_FreqInMHz, double l_DistInMeters)
    {
      // The bound uses CoaxCableType_NumPoint.Length, which is 21, the same as the number of slots
      // in each list. An out-of-range index returns 0 instead of throwing.
      if (a_CoaxTypeIndex < 0 || a_CoaxTypeIndex >= CoaxCableType_NumPoint.Length)
        return 0; // no attenuation for unknown values

      float[] l_Freqs = (float[])ListOfCoaxCable_FreqTables[a_CoaxTypeIndex];
      float[] l_Attens = (float[])ListOfCoaxCable_AttensTables[a_CoaxTypeIndex];

      // The point count comes from the count table, not from the arrays; count minus one is the
      // last index that is read.
      int l_NumPoints = CoaxCableType_NumPoint[a_CoaxTypeIndex];
      int l_NumPointsMinusOne = l_NumPoints - 1;

      // Index 0 stops here with a count of 0, before the null table references are dereferenced.
      if (l_NumPoints <= 0) return 0;
      if (l_Freqs == null) return 0;
      if (l_Attens == null) return 0;

      // Every table starts at 0.5 MHz, so a request at or below 0.5 MHz gives 0 rather than the
      // first table value.
      if (a_FreqInMHz <= l_Freqs[0]) return 0; // requested below first point

      // For example, type 18 ends at 1000 MHz with 0.96; at 2000 MHz over 30 m this returns 0.96 ×
      // 30 / 100 = 0.288 dB.
      if (a_FreqInMHz >= l_Freqs[l_NumPointsMinusOne])
        // requested after the last point
        return l_Attens[l_NumPointsMinusOne] * l_DistInMeters / 100;

      // Here the frequency lies strictly inside the table. BinarySearch returns the matching
      // index, or the bitwise complement of the index of the first larger frequency.
      int l_Index = Array.BinarySearch(l_Freqs, a_FreqInMHz);

      // For example, type 1 at 100 MHz matches index 9 (5.87), so 200 m gives 5.87 × 200 / 100 =
      // 11.74 dB.
      if (l_Index >= 0)
        // found exact
        return l_Attens[l_Index] * l_DistInMeters / 100;

      // not found
      l_Index = ~l_Index;
      // l_Index points above requested frequency
      // (always positive)
      if (l_Index == 0)
        // requested below first point
        return l_Attens[0] * l_DistInMeters / 100;

      double l_Atten;
      // l_Index - 1 and l_Index bracket the frequency. For type 1 at 15 MHz, the search returns
      // ~5, so the points (10 MHz, 1.82) and (20 MHz, 2.59) are passed with 15 as the x value.
      l_Atten = MathCYRETIX.LinearInterpolation(l_Freqs[l_Index - 1], l_Attens[l_Index - 1], l_Freqs[l_Index], l_Attens[l_Index], (double)a_FreqInMHz);
      // Length is used as given and scales the result linearly, so 0 m yields 0 dB.
      return l_Atten * l_DistInMeters / 100;
    }

    /// <summary>
    /// Returns a name rather than an index; it is entry 8 of CoaxCableTypes, so a caller needing
    /// the index for CalculateCoaxAttenuation must look it up.
    /// </summary>
    public string DefaultCableType()
    {
      return "7/8 LL";
    }
    #endregion

    #region Properties
    #endregion
  }
}
