/*
 * Holds the raw text entries for an environmental-conditions form and checks them against fixed
 * ranges: air, mean radiant and globe temperatures, air speed, and one of relative humidity,
 * vapour partial pressure or wet temperature. Every property setter stores a value only when it
 * differs and then raises PropertyChanged, so a bound view follows each change. Callers fill the
 * ...Text properties and the boolean selection flags, then call Validate. Validate blanks every
 * error and number, runs one TextEntryValidator per active input, receives the numbers through ref
 * arguments and copies each validator's message into the matching ...Error property. Inputs the
 * flags leave out keep NaN and an empty error.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Welronia.Apps.Common.Helpers;


namespace Welronia.Apps.BTgl.Models
{
    public class EnviromentalVariablesTask : ITask, INotifyPropertyChanged
    {
        /// <summary>
        /// Decimal places passed as the second argument to every TextEntryValidator.Validate call
        /// except the air-speed one.
        /// </summary>
        const int DECIMAL_PRECISION = 1;
        /// <summary>
        /// Air speed is validated with two decimals instead of one; its allowed range is only 0 to
        /// 1.
        /// </summary>
        const int DECIMAL_PRECISION_VELOCIDADAIRE = 2;

        public EnviromentalVariablesTask()
        {
            // Defaults select the mean radiant temperature input over the globe one and relative
            // humidity as the moisture input, and Message starts empty rather than null.
            Name = "Variables ambientales";
            TemperaturaMediaRadianteConocido = true;
            HumedadRelativaDelAireSeleccionado = true;
            Message = string.Empty;
        }

        /// <summary>
        /// Raw text typed for air temperature; Validate reads it but never changes it.
        /// </summary>
        string _temperaturaDelAireText;
        public string TemperaturaDelAireText
        {
            get { return _temperaturaDelAireText; }
            set
            {
                // Ordinal comparison counts any change in characters, even in case, as a change;
                // an identical value, including null to null, returns early so no event fires.
                if (string.Equals(_temperaturaDelAireText, value, StringComparison.Ordinal)) return;
                _temperaturaDelAireText = value;

                OnPropertyChanged("TemperaturaDelAireText");
            }
        }

        /// <summary>
        /// When true, Validate checks the mean radiant temperature text; when false, it checks the
        /// globe temperature text instead.
        /// </summary>
        bool _temperaturaMediaRadianteConocido;
        public bool TemperaturaMediaRadianteConocido
        {
            get { return _temperaturaMediaRadianteConocido; }
            set
            {
                // Equals boxes both bools and compares their values, so assigning the current
                // value raises no event.
                if (Equals(_temperaturaMediaRadianteConocido, value)) return;
                _temperaturaMediaRadianteConocido = value;

                OnPropertyChanged("TemperaturaMediaRadianteConocido");
            }
        }

        string _temperaturaMediaRadianteText;
        public string TemperaturaMediaRadianteText
        {
            get { return _temperaturaMediaRadianteText; }
            set
            {
                if (string.Equals(_temperaturaMediaRadianteText, value, StringComparison.Ordinal)) return;
                _temperaturaMediaRadianteText = value;

                OnPropertyChanged("TemperaturaMediaRadianteText");
            }
        }

        string _temperaturaDelGloboText;
        public string TemperaturaDelGloboText
        {
            get { return _temperaturaDelGloboText; }
            set
            {
                if (string.Equals(_temperaturaDelGloboText, value, StringComparison.Ordinal)) return;
                _temperaturaDelGloboText = value;

                OnPropertyChanged("TemperaturaDelGloboText");
            }
        }

        string _velocidadRelativaDelAireText;
        public string VelocidadRelativaDelAireText
        {
            get { return _velocidadRelativaDelAireText; }
            set
            {
                if (string.Equals(_velocidadRelativaDelAireText, value, StringComparison.Ordinal)) return;
                _velocidadRelativaDelAireText = value;

                OnPropertyChanged("VelocidadRelativaDelAireText");
            }
        }

        /// <summary>
        /// First of three moisture choices, which Validate tests in this order: relative humidity,
        /// vapour partial pressure, wet temperature. Only the first true flag counts, and if all
        /// three are false no moisture input is checked.
        /// </summary>
        bool _humedadRelativaDelAireSeleccionado;
        public bool HumedadRelativaDelAireSeleccionado
        {
            get { return _humedadRelativaDelAireSeleccionado; }
            set
            {
                if (Equals(_humedadRelativaDelAireSeleccionado, value)) return;
                _humedadRelativaDelAireSeleccionado = value;

                OnPropertyChanged("HumedadRelativaDelAireSeleccionado");
            }
        }

        string _humedadRelativaDelAireText;
        public string HumedadRelativaDelAireText
        {
            get { return _humedadRelativaDelAireText; }
            set
            {
                if (string.Equals(_humedadRelativaDelAireText, value, StringComparison.Ordinal)) return;
                _humedadRelativaDelAireText = value;

                OnPropertyChanged("HumedadRelativaDelAireText");
            }
        }

        /// <summary>
        /// Second moisture choice, used only while HumedadRelativaDelAireSeleccionado is false.
        /// </summary>
        bool _presionParcialDeVaporDeAguaSeleccionado;
        public bool PresionParcialDeVaporDeAguaSeleccionado
        {
            get { return _presionParcialDeVaporDeAguaSeleccionado; }
            set
            {
                if (Equals(_presionParcialDeVaporDeAguaSeleccionado, value)) return;
                _presionParcialDeVaporDeAguaSeleccionado = value;

                OnPropertyChanged("PresionParcialDeVaporDeAguaSeleccionado");
            }
        }

        string _presionParcialDeVaporDeAguaText;
        public string PresionParcialDeVaporDeAguaText
        {
            get { return _presionParcialDeVaporDeAguaText; }
            set
            {
                if (string.Equals(_presionParcialDeVaporDeAguaText, value, StringComparison.Ordinal)) return;
                _presionParcialDeVaporDeAguaText = value;

                OnPropertyChanged("PresionParcialDeVaporDeAguaText");
            }
        }

        /// <summary>
        /// Third moisture choice, used only while both earlier moisture flags are false.
        /// </summary>
        bool _temperaturaHumedaSeleccionado;
        public bool TemperaturaHumedaSeleccionado
        {
            get { return _temperaturaHumedaSeleccionado; }
            set
            {
                if (Equals(_temperaturaHumedaSeleccionado, value)) return;
                _temperaturaHumedaSeleccionado = value;

                OnPropertyChanged("TemperaturaHumedaSeleccionado");
            }
        }

        string _temperaturaHumedaText;
        public string TemperaturaHumedaText
        {
            get { return _temperaturaHumedaText; }
            set
            {
                if (string.Equals(_temperaturaHumedaText, value, StringComparison.Ordinal)) return;
                _temperaturaHumedaText = value;

                OnPropertyChanged("TemperaturaHumedaText");
            }
        }

        /// <summary>
        /// The seven ...Error properties receive a validator's Message after each Validate run.
        /// Validate blanks all of them first, so an input skipped this time shows no leftover
        /// message.
        /// </summary>
        string _temperaturaMediaRadianteError;
        public string TemperaturaMediaRadianteError
        {
            get { return _temperaturaMediaRadianteError; }
            set
            {
                if (string.Equals(_temperaturaMediaRadianteError, value, StringComparison.Ordinal)) return;
                _temperaturaMediaRadianteError = value;

                OnPropertyChanged("TemperaturaMediaRadianteError");
            }
        }

        string _velocidadRelativaDelAireError;
        public string VelocidadRelativaDelAireError
        {
            get { return _velocidadRelativaDelAireError; }
            set
            {
                if (string.Equals(_velocidadRelativaDelAireError, value, StringComparison.Ordinal)) return;
                _velocidadRelativaDelAireError = value;

                OnPropertyChanged("VelocidadRelativaDelAireError");
            }
        }

        string _temperaturaDelGloboError;
        public string TemperaturaDelGloboError
        {
            get { return _temperaturaDelGloboError; }
            set
            {
                if (string.Equals(_temperaturaDelGloboError, value, StringComparison.Ordinal)) return;
                _temperaturaDelGloboError = value;

                OnPropertyChanged("TemperaturaDelGloboError");
            }
        }

        string _humedadRelativaDelAireError;
        public string HumedadRelativaDelAireError
        {
            get { return _humedadRelativaDelAireError; }
            set
            {
                if (string.Equals(_humedadRelativaDelAireError, value, StringComparison.Ordinal)) return;
                _humedadRelativaDelAireError = value;

                OnPropertyChanged("HumedadRelativaDelAireError");
            }
        }

        string _presionParcialDeVaporDeAguaError;
        public string PresionParcialDeVaporDeAguaError
        {
            get { return _presionParcialDeVaporDeAguaError; }
            set
            {
                if (string.Equals(_presionParcialDeVaporDeAguaError, value, StringComparison.Ordinal)) return;
                _presionParcialDeVaporDeAguaError = value;

                OnPropertyChanged("PresionParcialDeVaporDeAguaError");
            }
        }

        string _temperaturaDelAireError;
        public string TemperaturaDelAireError
        {
            get { return _temperaturaDelAireError; }
            set
            {
                if (string.Equals(_temperaturaDelAireError, value, StringComparison.Ordinal)) return;
                _temperaturaDelAireError = value;

                OnPropertyChanged("TemperaturaDelAireError");
            }
        }

        string _temperaturaHumedaError;
        public string TemperaturaHumedaError
        {
            get { return _temperaturaHumedaError; }
            set
            {
                if (string.Equals(_temperaturaHumedaError, value, StringComparison.Ordinal)) return;
                _temperaturaHumedaError = value;

                OnPropertyChanged("TemperaturaHumedaError");
            }
        }

        /// <summary>
        /// Numeric results. Validate sets each one to NaN through its setter, then the validator
        /// writes through a ref to the backing field, which bypasses this setter and raises no
        /// PropertyChanged for that write.
        /// </summary>
        double _temperaturaDelAire;
        public double TemperaturaDelAire
        {
            get { return _temperaturaDelAire; }
            set
            {
                // object.Equals on two boxed doubles treats NaN as equal to NaN, so resetting an
                // already-NaN value to NaN raises no event.
                if (Equals(_temperaturaDelAire, value)) return;
                _temperaturaDelAire = value;
                OnPropertyChanged("TemperaturaDelAire");
            }
        }

        double _temperaturaMediaRadiante;
        public double TemperaturaMediaRadiante
        {
            get { return _temperaturaMediaRadiante; }
            set
            {
                if (Equals(_temperaturaMediaRadiante, value)) return;
                _temperaturaMediaRadiante = value;
                OnPropertyChanged("TemperaturaMediaRadiante");
            }
        }

        double _temperaturaDelGlobo;
        public double TemperaturaDelGlobo
        {
            get { return _temperaturaDelGlobo; }
            set
            {
                if (Equals(_temperaturaDelGlobo, value)) return;
                _temperaturaDelGlobo = value;
                OnPropertyChanged("TemperaturaDelGlobo");
            }
        }

        double _velocidadRelativaDelAire;
        public double VelocidadRelativaDelAire
        {
            get { return _velocidadRelativaDelAire; }
            set
            {
                if (Equals(_velocidadRelativaDelAire, value)) return;
                _velocidadRelativaDelAire = value;
                OnPropertyChanged("VelocidadRelativaDelAire");
            }
        }

        double _humedadRelativaDelAire;
        public double HumedadRelativaDelAire
        {
            get { return _humedadRelativaDelAire; }
            set
            {
                if (Equals(_humedadRelativaDelAire, value)) return;
                _humedadRelativaDelAire = value;
                OnPropertyChanged("HumedadRelativaDelAire");
            }
        }

        double _presionParcialDeVaporDeAgua;
        public double PresionParcialDeVaporDeAgua
        {
            get { return _presionParcialDeVaporDeAgua; }
            set
            {
                if (Equals(_presionParcialDeVaporDeAgua, value)) return;
                _presionParcialDeVaporDeAgua = value;
                OnPropertyChanged("PresionParcialDeVaporDeAgua");
            }
        }

        double _temperaturaHumeda;
        public double TemperaturaHumeda
        {
            get { return _temperaturaHumeda; }
            set
            {
                if (Equals(_temperaturaHumeda, value)) return;
                _temperaturaHumeda = value;
                OnPropertyChanged("TemperaturaHumeda");
            }
        }

        /// <summary>
        /// The setter is private and no code in this class calls it, so Id keeps its default of 0.
        /// </summary>
        int _id;
        public int Id
        {
            get { return _id; }
            private set
            {
                if (Equals(_id, value)) return;
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Set to empty by the constructor; Validate does not touch it.
        /// </summary>
        string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                if (string.Equals(_message, value, StringComparison.Ordinal)) return;
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Stored and announced only; nothing in this class reads it.
        /// </summary>
        bool _collectionIsSingleTask;
        public bool CollectionIsSingleTask
        {
            get { return _collectionIsSingleTask; }
            set
            {
                if (Equals(_collectionIsSingleTask, value)) return;
                _collectionIsSingleTask = value;
                OnPropertyChanged("CollectionIsSingleTask");
            }
        }

        /// <summary>
        /// Validar la entrada
        /// </summary>
        public bool Validate()
        {
            // Clear every error message first, so messages from a previous run disappear for
            // inputs that now pass or are no longer selected.
            TemperaturaDelAireError = string.Empty;
            TemperaturaMediaRadianteError = string.Empty;
            TemperaturaDelGloboError = string.Empty;
            VelocidadRelativaDelAireError = string.Empty;
            HumedadRelativaDelAireError = string.Empty;
            PresionParcialDeVaporDeAguaError = string.Empty;
            TemperaturaHumedaError = string.Empty;

            // Reset every number to NaN. Any input not validated in this run keeps NaN rather than
            // an old value, for example the globe temperature when the mean radiant one is
            // selected.
            TemperaturaDelAire = double.NaN;
            TemperaturaMediaRadiante = double.NaN;
            VelocidadRelativaDelAire = double.NaN;
            HumedadRelativaDelAire = double.NaN;
            PresionParcialDeVaporDeAgua = double.NaN;
            TemperaturaHumeda = double.NaN;

            TemperaturaDelAire = double.NaN;
            TemperaturaDelGlobo = double.NaN;

            // Accumulates the outcome of all validators; it ends true only if every validator that
            // runs returns true.
            var result = true;

            // Air temperature is always required, within 10 to 30.
            var temperaturaDelAire = new TextEntryValidator
            {
                TextValue = TemperaturaDelAireText,
                Name = "Temperatura del aire",
                MinValue = 10,
                MaxValue = 30
            };
            // result is still true here, so && always calls the validator. The ref argument lets
            // it write into _temperaturaDelAire directly.
            result = result && temperaturaDelAire.Validate (ref _temperaturaDelAire, DECIMAL_PRECISION);
            // Copy the validator's message into the bound error property, which fires
            // PropertyChanged when the text differs.
            TemperaturaDelAireError = temperaturaDelAire.Message;

            // Exactly one of mean radiant temperature (10 to 40) or globe temperature (15 to 50)
            // is checked, depending on this flag.
            if (TemperaturaMediaRadianteConocido)
            {
                var temperaturaMediaRadiante = new TextEntryValidator
                {
                    TextValue = TemperaturaMediaRadianteText,
                    Name = "Temperatura media radiante",
                    MinValue = 10,
                    MaxValue = 40
                };
                // &= on bool evaluates its right side even when result is already false, so later
                // inputs are still validated and their messages shown after an earlier failure.
                result &= temperaturaMediaRadiante.Validate(ref _temperaturaMediaRadiante, DECIMAL_PRECISION);
                TemperaturaMediaRadianteError = temperaturaMediaRadiante.Message;
            }
            else
            {
                var temperaturaDelGlobo = new TextEntryValidator
                {
                    TextValue = TemperaturaDelGloboText,
                    Name = "Temperatura del globo",
                    MinValue = 15,
                    MaxValue = 50
                };
                result &= temperaturaDelGlobo.Validate(ref _temperaturaDelGlobo, DECIMAL_PRECISION);
                TemperaturaDelGloboError = temperaturaDelGlobo.Message;
            }

            // Air speed is always checked, within 0 to 1, with two decimals.
            var velocidadRelativaDelAire = new TextEntryValidator
            {
                TextValue = VelocidadRelativaDelAireText,
                Name = "Velocidad relativa del aire",
                MinValue = 0,
                MaxValue = 1
            };
            result &= velocidadRelativaDelAire.Validate(ref _velocidadRelativaDelAire, DECIMAL_PRECISION_VELOCIDADAIRE);
            VelocidadRelativaDelAireError = velocidadRelativaDelAire.Message;

            // With the if/else-if chain, relative humidity wins when several moisture flags are
            // true. With the constructor default (humidity true), setting
            // TemperaturaHumedaSeleccionado to true changes nothing until humidity is set false.
            if (HumedadRelativaDelAireSeleccionado)
            {
                var humedadRelativaDelAire = new TextEntryValidator
                {
                    TextValue = HumedadRelativaDelAireText,
                    Name = "Humedad relativa del aire",
                    MinValue = 0,
                    MaxValue = 100
                };
                result &= humedadRelativaDelAire.Validate(ref _humedadRelativaDelAire, DECIMAL_PRECISION);
                HumedadRelativaDelAireError = humedadRelativaDelAire.Message;
            }
            else if (PresionParcialDeVaporDeAguaSeleccionado)
            {
                // Vapour partial pressure is accepted from 0 to 2700.
                var presionParcialDeVaporDeAgua = new TextEntryValidator
                {
                    TextValue = PresionParcialDeVaporDeAguaText,
                    Name = "Presión parcial de vapor de agua",
                    MinValue = 0,
                    MaxValue = 2700
                };
                result &= presionParcialDeVaporDeAgua.Validate(ref _presionParcialDeVaporDeAgua, DECIMAL_PRECISION);
                PresionParcialDeVaporDeAguaError = presionParcialDeVaporDeAgua.Message;
            }
            else if (TemperaturaHumedaSeleccionado)
            {
                // Wet temperature uses 15 to 50, the same bounds as the globe temperature.
                var temperaturaHumeda = new TextEntryValidator
                {
                    TextValue = TemperaturaHumedaText,
                    Name = "Temperatura húmeda",
                    MinValue = 15,
                    MaxValue = 50
                };
                result &= temperaturaHumeda.Validate(ref _temperaturaHumeda, DECIMAL_PRECISION);
                TemperaturaHumedaError = temperaturaHumeda.Message;
            }

            // False if any validator that ran returned false; the ...Error properties show which
            // inputs failed.
            return result;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// The field target puts the attribute on the event's hidden delegate field, so subscribers
        /// are left out when the runtime's binary serializer writes the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers here pass names as literals; CallerMemberName supplies the calling member's name
        /// only when the argument is omitted.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copy the delegate first, so a subscriber removed on another thread between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
