/*
 * Keeps the report explorer's root folder in a config file. The constructor makes sure the file
 * exists. ReporteadorSetting then reads and writes the RutaReporteador entry through a
 * ParametersManager, and Save persists it.
 */
using System;
using System.ComponentModel;
using System.IO;
using JalreRex.Commons.Services;

namespace Compras.AdministradorReportes {
    /// <summary>
    /// Reporteador settings
    /// </summary>
    internal class SettingsReporteador : INotifyPropertyChanged {
        private readonly ParametersManager paramsManager;
        internal ReporteadorSetting ReporteadorParams;

        public event PropertyChangedEventHandler PropertyChanged;

        public SettingsReporteador() {
            // On first use, the folder and an empty parameters file are created under the common
            // application data folder.
            String path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Altavia\2022\Compras\ComprasReporteador.config");
            String folder = Path.GetDirectoryName(path);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            if (!File.Exists(path)) {
                new ParametersManager().SaveToFile(path);
            }

            paramsManager = new ParametersManager(@"2022\Compras\ComprasReporteador.config");
            ReporteadorParams = new ReporteadorSetting(paramsManager);
        }
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName) {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void Save() {
            paramsManager.Save();
        }

        /// <summary>
        /// A struct holding only the manager reference, so its copies still read and write the same
        /// parameters.
        /// </summary>
        internal struct ReporteadorSetting {
            private readonly ParametersManager parameters;

            public ReporteadorSetting(ParametersManager parametersManager) {
                this.parameters = parametersManager;
            }

            public string RutaReporteador {
                // Passes an empty string as the fallback value.
                get { return (string)parameters.GetParameter("RutaReporteador", ""); }
                set { parameters.AddOrUpdate("RutaReporteador", value); }
            }
        }
    }
}
