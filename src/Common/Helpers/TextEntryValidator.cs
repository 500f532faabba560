/*
 * Validates numeric text typed into an entry, turning it into a double and a user-facing Spanish
 * error message. Name, MinValue and MaxValue are set first, then TextValue receives the input, and
 * Validate is called to parse it and check it against those settings. Every property raises
 * PropertyChanged only when its value really changes, so bound views refresh Message as soon as
 * Validate writes it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Welronia.Apps.Common.Helpers
{
    public class TextEntryValidator : INotifyPropertyChanged
    {
        private string _textValue;
        private string _name;
        private string _message;
        private double _minValue;
        private double _maxValue;

        public TextEntryValidator()
        {
        }

        public string TextValue
        {
            get { return _textValue; }
            set
            {
                // Returning early on an equal value avoids raising PropertyChanged when nothing
                // changed.
                if (string.Equals(_textValue, value)) return;
                _textValue = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value)) return;
                _name = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                if (string.Equals(_message, value)) return;
                _message = value;
                OnPropertyChanged();
            }
        }

        public double MinValue
        {
            get { return _minValue; }
            set
            {
                if (Equals(_minValue, value)) return;
                _minValue = value;
                OnPropertyChanged();
            }
        }

        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (Equals(_maxValue, value)) return;
                _maxValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs the main overload, then copies the resulting Message into the caller's variable.
        /// The message is empty when validation passes.
        /// </summary>
        public bool Validate(ref double value, ref string message, int maxDecimals = 0)
        {
            var validated = Validate(ref value, maxDecimals);
            message = Message;
            return validated;
        }

        public bool Validate(ref double value, int maxDecimals = 0)
        {
            // Clearing the message first means a successful run leaves no stale error behind.
            Message = string.Empty;
            var cultureInfo = new CultureInfo(@"es-ES");
            var validated = true;

            double tempValue;
            // The es-ES culture uses a comma as its decimal separator, and dots are rewritten to
            // commas, so "3.5" and "3,5" both parse as 3.5. NumberStyles.Float does not allow
            // group separators.
            var tryParse = double.TryParse(TextValue?.Replace('.', ','), NumberStyles.Float, cultureInfo, out tempValue);

            // The parsed number reaches the caller even when a later check fails. It is 0 if
            // parsing failed.
            value = tempValue;

            // Checks run in order and only the first failure is reported. Emptiness is tested
            // before parse failure so that empty input gets its own message.
            if (string.IsNullOrEmpty(TextValue))
            {
                Message = $@"* {Name} está vacío, por favor introduzca todos los datos.";
                validated = false;
            }
            else if (!tryParse)
            {
                Message = $@"* El valor de {Name.ToLower()}  no es correcto.";
                validated = false;
            }
            else if (tempValue < MinValue || tempValue > MaxValue)
            {
                // Both bounds are inclusive. Both default to 0, so until they are set, only 0
                // passes.
                Message = $@"* El valor de {Name.ToLower()} debe estar entre {MinValue} y {MaxValue}.";
                validated = false;
            }
            else if (tempValue.DecimalsCount() > maxDecimals)
            {
                // Chooses the wording for the allowed number of decimals. For example, maxDecimals
                // 3 gives "3 decimales".
                switch (maxDecimals)
                {
                    case 0:
                        Message = $@"* El valor no puede incluir decimales.";
                        break;
                    case 1:
                        Message = $@"* El valor solo puede incluir un decimal.";
                        break;
                    case 2:
                        Message = $@"* El valor solo puede incluir dos decimales.";
                        break;
                    default:
                        Message = $@"* El valor solo puede incluir {maxDecimals} decimales.";
                        break;
                }
                validated = false;
            }

            return validated;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
