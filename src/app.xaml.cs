/*
 * Starts the program from a handler that reads RUN and ID from run.ini and decides whether to show
 * the Manager window. It also hosts static classes whose public lists hold devices, measured
 * values, tests and properties shared across the program. The lists are static fields created
 * empty, so every caller sees the same instances for the life of the process. Nothing in this file
 * fills them.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {

        /// <summary>
        /// The parameters match the Startup event signature. Manager is constructed before the INI
        /// values are read, so it is created even when it is never shown.
        /// </summary>
        public void main(object sender, StartupEventArgs startupEventArgs)
        {
            IniFile run_status = new IniFile("run.ini");
            
            // r is used without new and its fields are assigned one by one, so rApp is a value
            // type. Both fields must be set before the checks below read them, and the try and
            // catch together ensure that.
            Manager.rApp r;
            Manager MainWin = new Manager();

            try
            {                   

                r.run = Convert.ToInt16(run_status.Read("RUN", "START"));
                r.id = Convert.ToInt16(run_status.Read("ID", "START"));

            }
            catch
            {
                // Any failure, such as text Convert.ToInt16 cannot parse or a number that
                // overflows Int16, resets both fields to 0 even if RUN was already read. The
                // window is then shown.
                r.run = 0;
                r.id = 0;
            }

            // The window opens for RUN 0, or for RUN 1 with an ID outside 1 to 10 and 12; RUN 1
            // with ID 1 to 10 or 12, or any other RUN, starts without it.
            if (r.run == 0)
            {
                MainWin.Show();
            }
            else
            {
                if (r.run == 1)
                {
                    if ((r.id < 1 || r.id > 10) && r.id != 12)
                    {
                        MainWin.Show();
                    }
                }
            }
        }

        public static class Geraete
        {
            public static List<RALVIDOR_Geraete> list_of_Devices = new List<RALVIDOR_Geraete>();


            public class RALVIDOR_Geraete
            {
                public string Name { get; set; }

            }
        }
        public static class Values
        {
            /// <summary>
            /// listofValues_oK and listofValues are separate lists of the same Value type; nothing
            /// here copies entries between them.
            /// </summary>
            public static List<Value> listofValues_oK = new List<Value>();
            public static List<Value> listofValues = new List<Value>();

            public static List<Value> list_F_W = new List<Value>();

            public static List<Value> list_Teil = new List<Value>();

            public class Value
            {
                public int index { get; set; }
                public string typ { get; set; }
                public int Repeat { get; set; }
                public double ref_value { get; set; }
                public double normal_value { get; set; }
                public double probe_value { get; set; }
                public double dev_value { get; set; }
                public double cor_value { get; set; }
                public double coeff { get; set; }
                public DateTime Now { get; set; }
                public double T1_value { get; set; }
                public double T2_value { get; set; }
                public double T3_value { get; set; }
                
              
            }
        }
        public static class Test_1
        {
            public static List<Test> listofTests = new List<Test>();

            public class Test
            {

                /// <summary>
                /// Without explicit values the members number 0 to 5 in declared order, as the
                /// trailing comments state. Converting stored integers to _state depends on this
                /// order.
                /// </summary>
                public enum _state
                {
                    Inaktiv,    //   =0
                    wait,       //   =1
                    active,     //   =2  
                    ready,      //   =3
                    in_progress, //  =4
                    saved       //   =5
                }

                public string _short { get; set; }
                public string name { get; set; }
                public string filename { get; set; }
                public string typ { get; set; }
                public int Repeat { get; set; }
                public int Repeat_cur { get; set; }
                public List<double> LPP { get; set; }
                public double result { get; set; }
                public double difference { get; set; }
                public double value { get; set; }

                public Test._state state { get; set; }

                public bool next_flag { get; set; }


            }
        }
        public static class _Properties
        {
            public static List<Properties> listofProperties = new List<Properties>();

            public class Properties
            {
                public string name { get; set; }
                public string value { get; set; }
                public bool autom { get; set; }
            }
        }
    }
}
