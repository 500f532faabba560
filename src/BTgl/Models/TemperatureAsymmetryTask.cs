/*
 * Models a radiant-asymmetry check with four exclusive options: hot ceiling, cold wall, cold
 * ceiling and hot wall. Each option has a selection flag, an editable text, a parsed double and an
 * error string, all bindable through change notifications. Validate clears every error and resets
 * every number to NaN. It then validates only the first selected option, in that fixed order,
 * through a TextEntryValidator with option-specific bounds. That validator writes into the
 * option's backing field by ref and reports its own Message into the option's error property.
 * Unlike the single-input tasks, this class leaves the task-wide Message untouched during
 * validation and reports per option instead.
 */
using System;
using System.ComponentModel;

using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
    public class TemperatureAsymmetryTask : ITask, INotifyPropertyChanged
    {
        public TemperatureAsymmetryTask()
        {
            Name = "Asimetría radiante";
            Message = String.Empty;

            // Hot ceiling is the default choice. The other three flags start false, so a fresh
            // task validates the hot-ceiling text.
            AsimetriaTechoCalienteSeleccionado = true;
        }

        private bool _asimetriaTechoCalienteSeleccionado;
        public bool AsimetriaTechoCalienteSeleccionado
        {
            get
            {
                return _asimetriaTechoCalienteSeleccionado;
            }
            set
            {
                // Only an actual change of selection notifies. Nothing here clears the other
                // flags, so keeping just one option set is left to whoever assigns them.
                if (Equals(_asimetriaTechoCalienteSeleccionado, value))
                {
                    return;
                }
                _asimetriaTechoCalienteSeleccionado = value;
                OnPropertyChanged("AsimetriaTechoCalienteSeleccionado");
            }
        }

        private string _asimetriaTechoCalienteText;
        public string AsimetriaTechoCalienteText
        {
            get { return _asimetriaTechoCalienteText; }
            set
            {
                // The check is culture-sensitive: text equal under current-culture rules is
                // ignored, and null equals only null.
                if (String.Equals(_asimetriaTechoCalienteText, value, StringComparison.CurrentCulture)) return;
                _asimetriaTechoCalienteText = value;
                OnPropertyChanged("AsimetriaTechoCalienteText");
            }
        }

        private bool _asimetriaParedFriaSeleccionado;
        public bool AsimetriaParedFriaSeleccionado
        {
            get
            {
                return _asimetriaParedFriaSeleccionado;
            }
            set
            {
                if (Equals(_asimetriaParedFriaSeleccionado, value))
                {
                    return;
                }
                _asimetriaParedFriaSeleccionado = value;
                OnPropertyChanged("AsimetriaParedFriaSeleccionado");
            }
        }

        private string _asimetriaParedFriaText;
        public string AsimetriaParedFriaText
        {
            get { return _asimetriaParedFriaText; }
            set
            {
                if (String.Equals(_asimetriaParedFriaText, value, StringComparison.CurrentCulture)) return;
                _asimetriaParedFriaText = value;
                OnPropertyChanged("AsimetriaParedFriaText");
            }
        }

        private bool _asimetriaTechoFrioSeleccionado;
        public bool AsimetriaTechoFrioSeleccionado
        {
            get
            {
                return _asimetriaTechoFrioSeleccionado;
            }
            set
            {
                if (Equals(_asimetriaTechoFrioSeleccionado, value))
                {
                    return;
                }
                _asimetriaTechoFrioSeleccionado = value;
                OnPropertyChanged("AsimetriaTechoFrioSeleccionado");
            }
        }

        private string _asimetriaTechoFrioText;
        public string AsimetriaTechoFrioText
        {
            get { return _asimetriaTechoFrioText; }
            set
            {
                if (String.Equals(_asimetriaTechoFrioText, value, StringComparison.CurrentCulture)) return;
                _asimetriaTechoFrioText = value;
                OnPropertyChanged("AsimetriaTechoFrioText");
            }
        }

        private bool _asimetriaParedCalienteSeleccionado;
        public bool AsimetriaParedCalienteSeleccionado
        {
            get
            {
                return _asimetriaParedCalienteSeleccionado;
            }
            set
            {
                if (Equals(_asimetriaParedCalienteSeleccionado, value))
                {
                    return;
                }
                _asimetriaParedCalienteSeleccionado = value;
                OnPropertyChanged("AsimetriaParedCalienteSeleccionado");
            }
        }

        private string _asimetriaParedCalienteText;
        public string AsimetriaParedCalienteText
        {
            get { return _asimetriaParedCalienteText; }
            set
            {
                if (String.Equals(_asimetriaParedCalienteText, value, StringComparison.CurrentCulture)) return;
                _asimetriaParedCalienteText = value;
                OnPropertyChanged("AsimetriaParedCalienteText");
            }
        }

        /// <summary>
        /// Each error property is filled only by Validate, from the validator's Message, and is
        /// emptied at the start of every run.
        /// </summary>
        private string _asimetriaTechoCalienteError;
        public string AsimetriaTechoCalienteError
        {
            get { return _asimetriaTechoCalienteError; }
            set
            {
                if (String.Equals(_asimetriaTechoCalienteError, value, StringComparison.CurrentCulture)) return;
                _asimetriaTechoCalienteError = value;
                OnPropertyChanged("AsimetriaTechoCalienteError");
            }
        }

        private string _asimetriaParedFriaError;
        public string AsimetriaParedFriaError
        {
            get { return _asimetriaParedFriaError; }
            set
            {
                if (String.Equals(_asimetriaParedFriaError, value, StringComparison.CurrentCulture)) return;
                _asimetriaParedFriaError = value;
                OnPropertyChanged("AsimetriaParedFriaError");
            }
        }

        private string _asimetriaTechoFrioError;
        public string AsimetriaTechoFrioError
        {
            get { return _asimetriaTechoFrioError; }
            set
            {
                if (String.Equals(_asimetriaTechoFrioError, value, StringComparison.CurrentCulture)) return;
                _asimetriaTechoFrioError = value;
                OnPropertyChanged("AsimetriaTechoFrioError");
            }
        }

        private string _asimetriaParedCalienteError;
        public string AsimetriaParedCalienteError
        {
            get { return _asimetriaParedCalienteError; }
            set
            {
                if (String.Equals(_asimetriaParedCalienteError, value, StringComparison.CurrentCulture)) return;
                _asimetriaParedCalienteError = value;
                OnPropertyChanged("AsimetriaParedCalienteError");
            }
        }

        private double _asimetriaTechoCaliente;
        public double AsimetriaTechoCaliente
        {
            get { return _asimetriaTechoCaliente; }
            set
            {
                // Boxed double equality treats NaN as equal to NaN, so repeated NaN resets raise
                // no extra notifications.
                if (Equals(_asimetriaTechoCaliente, value))
                {
                    return;
                }
                _asimetriaTechoCaliente = value;
                OnPropertyChanged("AsimetriaTechoCaliente");
            }
        }

        private double _asimetriaParedFria;
        public double AsimetriaParedFria
        {
            get { return _asimetriaParedFria; }
            set
            {
                if (Equals(_asimetriaParedFria, value))
                {
                    return;
                }
                _asimetriaParedFria = value;
                OnPropertyChanged("AsimetriaParedFria");
            }
        }

        private double _asimetriaTechoFrio;
        public double AsimetriaTechoFrio
        {
            get { return _asimetriaTechoFrio; }
            set
            {
                if (Equals(_asimetriaTechoFrio, value))
                {
                    return;
                }
                _asimetriaTechoFrio = value;
                OnPropertyChanged("AsimetriaTechoFrio");
            }
        }

        private double _asimetriaParedCaliente;
        public double AsimetriaParedCaliente
        {
            get { return _asimetriaParedCaliente; }
            set
            {
                if (Equals(_asimetriaParedCaliente, value))
                {
                    return;
                }
                _asimetriaParedCaliente = value;
                OnPropertyChanged("AsimetriaParedCaliente");
            }
        }

        private int _id;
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

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (String.Equals(_name, value, StringComparison.CurrentCulture)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                if (String.Equals(_message, value, StringComparison.CurrentCulture))
                {
                    return;
                }
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        private bool _collectionIsSingleTask;
        public bool CollectionIsSingleTask
        {
            get
            {
                return _collectionIsSingleTask;
            }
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
            // All four errors are cleared first, so switching to another option removes the
            // message left on the previously selected one.
            AsimetriaTechoCalienteError = String.Empty;
            AsimetriaParedFriaError = String.Empty;
            AsimetriaTechoFrioError = String.Empty;
            AsimetriaParedCalienteError = String.Empty;

            bool ok = true;

            // Every result is reset to NaN, even for options not being validated. Afterwards only
            // the selected option can hold a number; the rest read NaN.
            AsimetriaTechoCaliente = Double.NaN;
            AsimetriaParedFria = Double.NaN;
            AsimetriaTechoFrio = Double.NaN;
            AsimetriaParedCaliente = Double.NaN;

            // The chain is else-if, so precedence is hot ceiling, cold wall, cold ceiling, hot
            // wall. If two flags are true, only the earlier one is checked. If none is true, no
            // branch runs and Validate returns true with every value NaN and every error empty.
            if (AsimetriaTechoCalienteSeleccionado)
            {
                var asimetriaTechoCalienteEntry = new TextEntryValidator
                {
                    TextValue = AsimetriaTechoCalienteText,
                    Name = "Techo caliente",
                    MinValue = 0.0d,
                    MaxValue = 22.9d
                };
                // The non-short-circuit &= still calls the validator. Passing the backing field by
                // ref means any number it writes skips the setter, so no AsimetriaTechoCaliente
                // notification follows.
                ok &= asimetriaTechoCalienteEntry.Validate(ref _asimetriaTechoCaliente);
                // The validator's Message is copied whether or not it passed, so the bound error
                // shows whatever text the validator left.
                AsimetriaTechoCalienteError = asimetriaTechoCalienteEntry.Message;
            }
            else if (AsimetriaParedFriaSeleccionado)
            {
                // The cold-wall branch uses the bounds 0 and 14.9 and otherwise follows the same
                // pattern as the hot-ceiling branch.
                var asimetriaParedFriaEntry = new TextEntryValidator
                {
                    TextValue = AsimetriaParedFriaText,
                    Name = "Pared fría",
                    MinValue = 0.0d,
                    MaxValue = 14.9d
                };
                ok &= asimetriaParedFriaEntry.Validate(ref _asimetriaParedFria);
                AsimetriaParedFriaError = asimetriaParedFriaEntry.Message;
            }
            else if (AsimetriaTechoFrioSeleccionado)
            {
                // The cold ceiling shares the cold wall's bounds of 0 and 14.9.
                var asimetriaTechoFrioEntry = new TextEntryValidator
                {
                    TextValue = AsimetriaTechoFrioText,
                    Name = "Techo frío",
                    MinValue = 0.0d,
                    MaxValue = 14.9d
                };
                ok &= asimetriaTechoFrioEntry.Validate(ref _asimetriaTechoFrio);
                AsimetriaTechoFrioError = asimetriaTechoFrioEntry.Message;
            }
            else if (AsimetriaParedCalienteSeleccionado)
            {
                // The hot wall has the widest bounds, 0 and 34.9.
                var asimetriaParedCalienteEntry = new TextEntryValidator
                {
                    TextValue = AsimetriaParedCalienteText,
                    Name = "Pared caliente",
                    MinValue = 0.0d,
                    MaxValue = 34.9d
                };
                ok &= asimetriaParedCalienteEntry.Validate(ref _asimetriaParedCaliente);
                AsimetriaParedCalienteError = asimetriaParedCalienteEntry.Message;
            }

            // The result reflects only the one option validated.
            return ok;
        }

        /// <summary>
        /// Subscribers of the event are left out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied before the null check so that a handler removed concurrently
            // cannot cause a null reference.
            var local = PropertyChanged;
            if (local != null)
            {
                local(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
