/*
 * Keeps the raw text a user typed for air-current parameters, an error text and a parsed number
 * for each, and raises a change notification whenever any property really changes so a bound view
 * can follow. Validate resets the parsed numbers and error texts, then checks temperature, mean
 * speed and one turbulence input with TextEntryValidator instances, copying each validator's
 * message into the matching error property. The parsed numbers are passed by ref to their backing
 * fields, so anything the validator writes there skips the setters and raises no notification.
 * Subscribers are stored in one delegate field that add and remove update with a compare-exchange
 * loop.
 */
using System;
using System.ComponentModel;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
	public class AirCurrentsTask : ITask,INotifyPropertyChanged
	{
		#region Fields
		private string temperaturaLocalDelAireText;
		private string velocidadMediaDelAireText;
		/// <summary>
		/// The three Seleccionado flags pick which turbulence input Validate reads. They are tested
		/// in a fixed order (intensity, then deviation, then default), so when more than one is
		/// true the first one wins.
		/// </summary>
		private bool intensidadDeLaTurbulenciaLocalSeleccionado;
		private string intensidadDeLaTurbulenciaLocalText;
		private bool desviacionDeLaVelocidadSeleccionado;
		private string desviacionDeLaVelocidadText;
		private bool valorPorDefectoDeLaTurbulenciaSeleccionado;
		private string valorPorDefectoDeLaTurbulenciaText;
		/// <summary>
		/// Error texts take the validator messages and are reset to empty at the start of each
		/// Validate call.
		/// </summary>
		private string temperaturaLocalDelAireError;
		private string velocidadMediaDelAireError;
		private string intensidadDeLaTurbulenciaLocalError;
		private string desviacionDeLaVelocidadError;
		private string valorPorDefectoDeLaTurbulenciaError;

		/// <summary>
		/// Parsed values that Validate fills by passing these fields by ref, so writes made there
		/// bypass the property setters and their change events.
		/// </summary>
		private double _temperaturaLocalDelAire;
		private double _velocidadMediaDelAire;
		private double _intensidadDeLaTurbulenciaLocal;
		private double _desviacionDeLaVelocidad;
		private double _valorPorDefectoDeLaTurbulencia;

		private int _id;
		private string _name;
		private string _message;
		private bool _collectionIsSingleTask;

		/// <summary>
		/// Marked NonSerialized so subscribed handlers are not serialized along with the task's
		/// data.
		/// </summary>
		[NonSerialized] private PropertyChangedEventHandler mPropertyChanged;
		#endregion

		#region Properties
		#region Fields
		public string TemperaturaLocalDelAireText
		{
			get {return temperaturaLocalDelAireText;} 
			set{
				// Ordinal comparison raises the event only on an exact character-by-character
				// change; null to null or "5" to "5" is silent, while "5" to "5.0" notifies.
				if (string.Equals(temperaturaLocalDelAireText, value, System.StringComparison.Ordinal))
					return;
				temperaturaLocalDelAireText = value;
				OnPropertyChanged(nameof(TemperaturaLocalDelAireText));}
		}
		public string VelocidadMediaDelAireText
		{
			get {return velocidadMediaDelAireText;} 
			set{
				if (string.Equals(velocidadMediaDelAireText, value, System.StringComparison.Ordinal))
					return;
				velocidadMediaDelAireText = value;
				OnPropertyChanged(nameof(VelocidadMediaDelAireText));}
		}
		public bool IntensidadDeLaTurbulenciaLocalSeleccionado
		{
			get {return intensidadDeLaTurbulenciaLocalSeleccionado;} 
			set{
				if (Equals(intensidadDeLaTurbulenciaLocalSeleccionado, value))
					return; 
				intensidadDeLaTurbulenciaLocalSeleccionado = value;
				OnPropertyChanged(nameof(IntensidadDeLaTurbulenciaLocalSeleccionado));}
		}
		public string IntensidadDeLaTurbulenciaLocalText
		{
			get {return intensidadDeLaTurbulenciaLocalText;} 
			set{
				if (string.Equals(intensidadDeLaTurbulenciaLocalText, value, System.StringComparison.Ordinal))
					return;
				intensidadDeLaTurbulenciaLocalText = value;
				OnPropertyChanged(nameof(IntensidadDeLaTurbulenciaLocalText));
			}
		}
		public bool DesviacionDeLaVelocidadSeleccionado
		{
			get {return desviacionDeLaVelocidadSeleccionado;} 
			set{
				if (Equals(desviacionDeLaVelocidadSeleccionado, value))
					return;
				desviacionDeLaVelocidadSeleccionado = value;
				OnPropertyChanged(nameof(DesviacionDeLaVelocidadSeleccionado));
			}
		}
		public string DesviacionDeLaVelocidadText
		{
			get {return desviacionDeLaVelocidadText;} 
			set{
				if (string.Equals(desviacionDeLaVelocidadText, value, System.StringComparison.Ordinal))
					return;
				desviacionDeLaVelocidadText = value;
				OnPropertyChanged(nameof(DesviacionDeLaVelocidadText));
			}
		}
		public bool ValorPorDefectoDeLaTurbulenciaSeleccionado
		{
			get {return valorPorDefectoDeLaTurbulenciaSeleccionado;} 
			set{
				if (Equals(valorPorDefectoDeLaTurbulenciaSeleccionado, value))
					return;
				valorPorDefectoDeLaTurbulenciaSeleccionado = value;
				OnPropertyChanged(nameof(ValorPorDefectoDeLaTurbulenciaSeleccionado));
			}
		}
		public string ValorPorDefectoDeLaTurbulenciaText
		{
			get {return valorPorDefectoDeLaTurbulenciaText;} 
			set{
				if (string.Equals(valorPorDefectoDeLaTurbulenciaText, value, System.StringComparison.Ordinal))
					return;
				valorPorDefectoDeLaTurbulenciaText = value;
				OnPropertyChanged(nameof(ValorPorDefectoDeLaTurbulenciaText));
			}
		}
		public string TemperaturaLocalDelAireError
		{
			get {return temperaturaLocalDelAireError;} 
			set{
				if (string.Equals(temperaturaLocalDelAireError, value, System.StringComparison.Ordinal))
					return;
				temperaturaLocalDelAireError = value;
				OnPropertyChanged(nameof(TemperaturaLocalDelAireError));}
		}
		public string VelocidadMediaDelAireError
		{
			get {return velocidadMediaDelAireError;} 
			set
			{
				if (string.Equals(velocidadMediaDelAireError, value, System.StringComparison.Ordinal))
					return; 
				velocidadMediaDelAireError = value;
				OnPropertyChanged(nameof(VelocidadMediaDelAireError));}
		}
		public string IntensidadDeLaTurbulenciaLocalError
		{
			get {return intensidadDeLaTurbulenciaLocalError;} 
			set{
				if (string.Equals(intensidadDeLaTurbulenciaLocalError, value, System.StringComparison.Ordinal))
					return; 
				intensidadDeLaTurbulenciaLocalError = value;
				OnPropertyChanged(nameof(IntensidadDeLaTurbulenciaLocalError));}
		}
		public string DesviacionDeLaVelocidadError
		{
			get {return desviacionDeLaVelocidadError;} 
			set{
				if (string.Equals(desviacionDeLaVelocidadError, value, System.StringComparison.Ordinal))
					return;
				desviacionDeLaVelocidadError = value;
				OnPropertyChanged(nameof(DesviacionDeLaVelocidadError));
			}
		}
		public string ValorPorDefectoDeLaTurbulenciaError
		{
			get {return valorPorDefectoDeLaTurbulenciaError;} 
			set{
				if (string.Equals(valorPorDefectoDeLaTurbulenciaError, value, System.StringComparison.Ordinal))
					return;
				valorPorDefectoDeLaTurbulenciaError = value;
				OnPropertyChanged(nameof(ValorPorDefectoDeLaTurbulenciaError));
			}
		}
		#endregion

		public double TemperaturaLocalDelAire {
			get { return _temperaturaLocalDelAire; }
			set
			{
				// Equals boxes both doubles and uses Double.Equals, which treats NaN as equal to
				// NaN, so setting NaN again after Validate's reset raises no second notification.
				if (Equals(_temperaturaLocalDelAire, value))
					return;
				_temperaturaLocalDelAire = value; 
				OnPropertyChanged(nameof(TemperaturaLocalDelAire));
			}
		}

		public double VelocidadMediaDelAire {
			get { return _velocidadMediaDelAire; }
			set
			{
				if (Equals(_velocidadMediaDelAire, value))
					return;
				_velocidadMediaDelAire = value; 
				OnPropertyChanged(nameof(VelocidadMediaDelAire));
			}
		}

		public double IntensidadDeLaTurbulenciaLocal {
			get { return _intensidadDeLaTurbulenciaLocal; }
			set
			{
				if (Equals(_intensidadDeLaTurbulenciaLocal, value))
					return;
				_intensidadDeLaTurbulenciaLocal = value; 
				OnPropertyChanged(nameof(IntensidadDeLaTurbulenciaLocal));
			}
		}

		public double DesviacionDeLaVelocidad {
			get { return _desviacionDeLaVelocidad; }
			set
			{
				if (Equals(_desviacionDeLaVelocidad, value))
					return;
				_desviacionDeLaVelocidad = value; 
				OnPropertyChanged(nameof(DesviacionDeLaVelocidad));
			}
		}

		public double ValorPorDefectoDeLaTurbulencia {
			get { return _valorPorDefectoDeLaTurbulencia; }
			set
			{
				if (Equals(_valorPorDefectoDeLaTurbulencia, value))
					return;
				_valorPorDefectoDeLaTurbulencia = value; 
				OnPropertyChanged(nameof(ValorPorDefectoDeLaTurbulencia));
			}
		}

		public int Id
		{
			get { return _id; }
			// The private setter means only this class can assign Id; outside code can only read
			// it.
			private set
			{
				if (Equals(_id, value))
					return;
				_id = value; 
				OnPropertyChanged(nameof(Id));
			}
		}

		public string Name
		{
			get { return _name; }
			set
			{
				if (string.Equals(_name, value, System.StringComparison.Ordinal))
					return;
				_name = value; 
				OnPropertyChanged(nameof(Name));
			}
		}

		public string Message
		{
			get { return _message; }
			set
			{
				if (string.Equals(_message, value, System.StringComparison.Ordinal))
					return;
				_message = value; 
				OnPropertyChanged(nameof(Message));
			}
		}

		public bool CollectionIsSingleTask
		{
			get { return _collectionIsSingleTask; }
			set
			{
				if (Equals(_collectionIsSingleTask, value))
					return;
				_collectionIsSingleTask = value; 
				OnPropertyChanged(nameof(CollectionIsSingleTask));
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Defaults select the local turbulence intensity input and store 40 as the default
		/// turbulence value that Validate uses when the default flag is the chosen option. The
		/// setters fire here, but nothing can have subscribed yet.
		/// </summary>
		public AirCurrentsTask()
		{
			Name = "Corrientes de aire";
			Message = string.Empty;
			IntensidadDeLaTurbulenciaLocalSeleccionado = true;
			ValorPorDefectoDeLaTurbulencia = 40;
		}
		#endregion

		#region Methods
		public bool Validate()
		{
			var resultado = true;

			// Resetting to NaN keeps a value from an earlier run from surviving when a field fails
			// or its branch is skipped. ValorPorDefectoDeLaTurbulencia is not reset, so the
			// constructor's 40 or any value set later persists.
			TemperaturaLocalDelAire = double.NaN;
			VelocidadMediaDelAire = double.NaN;
			IntensidadDeLaTurbulenciaLocal = double.NaN;
			DesviacionDeLaVelocidad = double.NaN;

			TemperaturaLocalDelAireError = string.Empty;
			VelocidadMediaDelAireError = string.Empty;
			IntensidadDeLaTurbulenciaLocalError = string.Empty;
			DesviacionDeLaVelocidadError = string.Empty;
			ValorPorDefectoDeLaTurbulenciaError = string.Empty;

			// Temperature text is checked against the range 20 to 60; the validator's message
			// becomes the error text whether or not it passes.
			var temperaturaLocalDelAireValidator = new TextEntryValidator
			{
				TextValue = TemperaturaLocalDelAireText,
				Name = "Temperatura local del aire",
				MinValue = 20,
				MaxValue = 60
			};

			// The non-short-circuit &= still runs every later validator after a failure, so all
			// error texts are filled in one pass; for example a bad temperature and a good speed
			// give false but keep the speed's empty message.
			resultado &= temperaturaLocalDelAireValidator.Validate(ref _temperaturaLocalDelAire, 1);
			TemperaturaLocalDelAireError = temperaturaLocalDelAireValidator.Message;

			// Mean speed must fall between 0.05 and 0.5.
			var velocidadMediaDelAireValidator = new TextEntryValidator()
			{
				TextValue = VelocidadMediaDelAireText,
				Name = "Velocidad media del aire",
				MinValue = 0.05,
				MaxValue = 0.5
			};
			resultado &= velocidadMediaDelAireValidator.Validate(ref _velocidadMediaDelAire, 2);
			VelocidadMediaDelAireError = velocidadMediaDelAireValidator.Message;

			// Only one turbulence branch runs. If none of the three flags is true, no turbulence
			// value is checked and the result depends only on temperature and speed.
			if (IntensidadDeLaTurbulenciaLocalSeleccionado)
			{
				var intensidadDeLaTurbulenciaLocalValidator = new TextEntryValidator
				{
					TextValue = IntensidadDeLaTurbulenciaLocalText,
					Name = "Intensidad de la turbulencia local",
					MinValue = 10,
					MaxValue = 60
				};
				resultado &= intensidadDeLaTurbulenciaLocalValidator.Validate(ref _intensidadDeLaTurbulenciaLocal, 1);
				IntensidadDeLaTurbulenciaLocalError = intensidadDeLaTurbulenciaLocalValidator.Message;
			}
			else if (DesviacionDeLaVelocidadSeleccionado)
			{
				// The deviation range starts at 0, unlike the intensity range of 10 to 60.
				var desviacionDeLaVelocidadValidator = new TextEntryValidator
				{
					TextValue = DesviacionDeLaVelocidadText,
					Name = "Desviación estándar de la velocidad instantánea",
					MinValue = 0,
					MaxValue = 0.5
				};
				resultado &= desviacionDeLaVelocidadValidator.Validate(ref _desviacionDeLaVelocidad, 2);
				DesviacionDeLaVelocidadError = desviacionDeLaVelocidadValidator.Message;
			}
			else if (ValorPorDefectoDeLaTurbulenciaSeleccionado)
			{
				// The default branch copies the stored default into the intensity value through
				// the setter, so it notifies. It never validates anything and leaves the result
				// unchanged.
				IntensidadDeLaTurbulenciaLocal = ValorPorDefectoDeLaTurbulencia;
			}

			return resultado;
		}
		#endregion
		#region Binding
		/// <summary>
		/// Custom accessors change the shared delegate without a lock, so threads can subscribe and
		/// unsubscribe at the same time without losing a handler.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Each pass reads the current list, builds a combined delegate and swaps it in
				// only if the field still holds what was read. If another thread changed it in
				// between, CompareExchange returns that newer list and the loop retries with it.
				PropertyChangedEventHandler prevHandler = this.mPropertyChanged;
				PropertyChangedEventHandler newHandler;
				do
				{
					newHandler = prevHandler;
					PropertyChangedEventHandler comparand = (PropertyChangedEventHandler) Delegate.Combine(newHandler, value);
					prevHandler = System.Threading.Interlocked.CompareExchange(ref this.mPropertyChanged, comparand, newHandler);
				}
				while ((object) prevHandler != (object) newHandler);
			}
			// Same retry loop as add, using Delegate.Remove; removing a handler that is not
			// subscribed leaves the list as it is.
			remove
			{
				PropertyChangedEventHandler prevHandler = this.mPropertyChanged;
				PropertyChangedEventHandler newHandler;
				do
				{
					newHandler = prevHandler;
					PropertyChangedEventHandler comparand = (PropertyChangedEventHandler) Delegate.Remove(newHandler, value);
					prevHandler = System.Threading.Interlocked.CompareExchange(ref this.mPropertyChanged, comparand, newHandler);
				}
				while ((object) prevHandler != (object) newHandler);
			}
		}

		public virtual void OnPropertyChanged(string propertyName)
		{
			// Copying to a local means a concurrent unsubscribe between the null check and the
			// call cannot turn the field null under us. It is virtual, so a subclass can change
			// how notifications are sent.
			PropertyChangedEventHandler thisHandler = this.mPropertyChanged;
			if (thisHandler == null)
				return;
			thisHandler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		
	}


	
}
