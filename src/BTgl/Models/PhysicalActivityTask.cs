/*
 * Holds the input for the physical activity step of a thermal comfort calculation and validates
 * it. A page binds to the text fields and selection flags, and each setter raises PropertyChanged
 * only when the value actually differs. Validate parses whichever mechanical power entry is
 * selected into its numeric property, then sets Message to the error text or to empty.
 * TasaMetabolica is not stored; it is looked up by name from TasaMetabolicaText on every read.
 * ThermalComfortCalculator reads TasaMetabolica and both numeric power values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Welronia.Apps.Common.Helpers;
using Welronia.BusinessRules.BTgl;

namespace Welronia.Apps.BTgl.Models
{
    public class PhysicalActivityTask: ITask, INotifyPropertyChanged
    {
        /// <summary>
        /// The WM2 and Met flags are independent of each other. If both are true, Validate uses the
        /// WM2 entry.
        /// </summary>
        bool _wM2Seleccionado;
        string _potenciaMecanicaEfectivaWM2Text;
        bool _metSeleccionado;
        string _potenciaMecanicaEfectivaMetText;
        int _tasaMetabolicaIndex;
        string _tasaMetabolicaText;

        /// <summary>
        /// These hold the parsed numbers. Validate writes these fields by ref, so those writes
        /// raise no PropertyChanged.
        /// </summary>
        double _potenciaMecanicaEfectivaWM2;
        double _potenciaMecanicaEfectivaMet;
        int _id;
        string _name;
        string _message;
        bool _collectionIsSingleTask;

        public PhysicalActivityTask()
        {
            Name = "Actividad física";
            Message = string.Empty;
            WM2Seleccionado = true;
            TasaMetabolicaIndex = 0;
        }

        public bool WM2Seleccionado
        {
            get { return _wM2Seleccionado; }
            set
            {
                // Assigning the same value again returns early, so bindings are not notified
                // twice.
                if (Equals(_wM2Seleccionado, value))
                {
                    return;
                }
                _wM2Seleccionado = value;
                OnPropertyChanged("WM2Seleccionado");
            }
        }

        public string PotenciaMecanicaEfectivaWM2Text
        {
            get { return _potenciaMecanicaEfectivaWM2Text; }
            set
            {
                // The ordinal comparison treats null and empty as different, so switching between
                // them still notifies.
                if (string.Equals(_potenciaMecanicaEfectivaWM2Text, value, StringComparison.Ordinal))
                {
                    return;
                }
                _potenciaMecanicaEfectivaWM2Text = value;
                OnPropertyChanged("PotenciaMecanicaEfectivaWM2Text");
            }
        }

        public bool MetSeleccionado
        {
            get { return _metSeleccionado; }
            set
            {
                if (Equals(_metSeleccionado, value))
                {
                    return;
                }
                _metSeleccionado = value;
                OnPropertyChanged("MetSeleccionado");
            }
        }

        public string PotenciaMecanicaEfectivaMetText
        {
            get { return _potenciaMecanicaEfectivaMetText; }
            set
            {
                if (string.Equals(_potenciaMecanicaEfectivaMetText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _potenciaMecanicaEfectivaMetText = value;
                OnPropertyChanged("PotenciaMecanicaEfectivaMetText");
            }
        }

        public int TasaMetabolicaIndex
        {
            get { return _tasaMetabolicaIndex; }
            set
            {
                if (Equals(_tasaMetabolicaIndex, value))
                {
                    return;
                }
                _tasaMetabolicaIndex = value;
                OnPropertyChanged("TasaMetabolicaIndex");
            }
        }

        public string TasaMetabolicaText
        {
            get { return _tasaMetabolicaText; }
            set
            {
                if (string.Equals(_tasaMetabolicaText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _tasaMetabolicaText = value;
                // TasaMetabolica is raised as well because that property is computed from this
                // text.
                OnPropertyChanged("TasaMetabolica");
                OnPropertyChanged("TasaMetabolicaText");
            }
        }

        public TasaMetabolicaActividad TasaMetabolica
        {
            get
            {
                // Scans the activity list on every read and returns the first entry whose Nombre
                // equals the text exactly, or null when none matches.
                return
                    TasaMetabolicaActividad.GetTasaMetabolicaActividades()
                        .Where(t => t.Nombre == TasaMetabolicaText)
                        .FirstOrDefault();
            }
        }

        public double PotenciaMecanicaEfectivaWM2
        {
            get { return _potenciaMecanicaEfectivaWM2; }
            set
            {
                // Equals on boxed doubles is true for NaN against NaN, so setting NaN twice
                // notifies only once.
                if (Equals(_potenciaMecanicaEfectivaWM2, value))
                {
                    return;
                }
                _potenciaMecanicaEfectivaWM2 = value;
                OnPropertyChanged("PotenciaMecanicaEfectivaWM2");
            }
        }

        public double PotenciaMecanicaEfectivaMet
        {
            get { return _potenciaMecanicaEfectivaMet; }
            set
            {
                if (Equals(_potenciaMecanicaEfectivaMet, value))
                {
                    return;
                }
                _potenciaMecanicaEfectivaMet = value;
                OnPropertyChanged("PotenciaMecanicaEfectivaMet");
            }
        }

        public int Id
        {
            get { return _id; }
            private set
            {
                if (Equals(_id, value))
                {
                    return;
                }
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                {
                    return;
                }
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                if (string.Equals(_message, value, StringComparison.Ordinal))
                {
                    return;
                }
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public bool CollectionIsSingleTask
        {
            get { return _collectionIsSingleTask; }
            set
            {
                if (Equals(_collectionIsSingleTask, value))
                {
                    return;
                }
                _collectionIsSingleTask = value;
                OnPropertyChanged("CollectionIsSingleTask");
            }
        }

        public bool Validate()
        {
            PotenciaMecanicaEfectivaWM2 = 0.0;
            PotenciaMecanicaEfectivaMet = 0.0;
        
            var errorMessage = string.Empty;

            // Both numbers go to NaN through their setters before parsing, so the unselected
            // option holds NaN and never an earlier value.
            PotenciaMecanicaEfectivaWM2 = double.NaN;
            PotenciaMecanicaEfectivaMet = double.NaN;

            var result = true;

            if (WM2Seleccionado)
            {
                // The accepted range for the WM2 entry is 0 to 232, and for the Met entry it is 0
                // to 4.
                var potenciaMecanicaEfectivaWM2Validator = new TextEntryValidator
                    {
                        TextValue = PotenciaMecanicaEfectivaWM2Text,
                        Name = "Potencia mecánica efectiva",
                        MinValue = 0,
                        MaxValue = 232
                    };

                // The ref arguments let the validator write the parsed number straight into the
                // backing field and its error text into errorMessage.
                result = result && potenciaMecanicaEfectivaWM2Validator.Validate(ref _potenciaMecanicaEfectivaWM2, ref errorMessage, 0);
            }
            else if (MetSeleccionado)
            {
                var potenciaMecanicaEfectivaMetValidator = new TextEntryValidator
                    {
                        TextValue = PotenciaMecanicaEfectivaMetText,
                        Name = "Potencia mecánica efectiva",
                        MinValue = 0,
                        MaxValue = 4
                    };

                result = result && potenciaMecanicaEfectivaMetValidator.Validate(ref _potenciaMecanicaEfectivaMet, ref errorMessage, 1);
            }
            else
            {
                // Reached only when neither selection flag is set.
                errorMessage = "* Error en la página, ninguna opción seleccionada.";
                result = false;
            }

            // Message is cleared on success so that an error from an earlier run is not kept.
            Message = result ? string.Empty : errorMessage;
            
            return result;
        }

        /// <summary>
        /// field:NonSerialized keeps the subscriber list out of binary serialization of the event's
        /// backing field.
        /// </summary>
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
