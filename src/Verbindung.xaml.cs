/*
 * Builds a WPF view model for picking a device by name. The constructor reads
 * App.Geraete.list_of_Devices once and wraps each device's Name in a GeraeteListe item. Those
 * items are exposed through a CollectionView. The chosen name is kept in GeraeteEntry, which
 * raises PropertyChanged only when it actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WpfApplication1
{
    public class GeraeteListe
    {
        public string Name { get; set; }
        public GeraeteListe(string name) { Name = name; }

        /// <summary>
        /// Returning Name lets a list control with no display path show the device name.
        /// </summary>
        public override string ToString()
            { return Name; }

    }
    public class ConnectionViewModel : INotifyPropertyChanged
    {
        private string _GeraeteEntry;
        public CollectionView GeraeteEntries { get; }

        public ConnectionViewModel()
        {
            IList<GeraeteListe> GeraeteListe = new List<GeraeteListe>();

            // An empty device list yields an empty view.
            for (int Ctr = 0; Ctr < App.Geraete.list_of_Devices.Count; Ctr++)
            {
                GeraeteListe.Add(new GeraeteListe(App.Geraete.list_of_Devices[Ctr].Name));
            }

            GeraeteEntries = new CollectionView(GeraeteListe);
        }

        public string GeraeteEntry
        {
            get { return _GeraeteEntry; }
            set
            {
                // Returning early on an equal value keeps bound controls from being notified
                // needlessly.
                if (_GeraeteEntry == value)
                    return;
                _GeraeteEntry = value;
                OnPropertyChanged("GeraeteEntry");
            }
        }

        #region INotifyPropertyChanged Members
        private void OnPropertyChanged(string propertyName)
        {
            // When no handler is attached, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
