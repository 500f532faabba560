using System;
using Welronia.Apps.BTgl.PageModels;
using Welronia.BusinessRules.BTgl;
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class ThermalComfort2Page : ContentPage
    {
        public ThermalComfort2Page()
        {
            InitializeComponent();
        }

        // The index is bound to the task; the seat is looked up by its name.
        void OnSeatChanged(object sender, EventArgs e)
        {
            if (((Picker)sender).SelectedItem is AislamientoTermicoAsiento seat && BindingContext is ThermalComfort2PageModel model)
            {
                model.TipoDeAsientoText = seat.Nombre;
            }
        }
    }
}
