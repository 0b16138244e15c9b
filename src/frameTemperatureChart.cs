/*
 * Holds the temperature recording window title, German at index 0 and English at index 1.
 */
using System;

namespace WpfApplication1
{
    public class frameTemperatureChart
    {
        public String[] Window { get; set; }

        public frameTemperatureChart()
        {
            Window = new String[2];
            Window[0] = "Temperaturaufzeichnung";
            Window[1] = "Temperature recording";
        }
    }
}
