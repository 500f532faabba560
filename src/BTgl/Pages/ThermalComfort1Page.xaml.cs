/*
 * When the picker's selection changes, passes the chosen TasaMetabolicaActividad's Nombre to the
 * bound ThermalComfort1PageModel's TasaMetabolicaChangedCommand; any other selected item or
 * binding context is ignored.
 */
using System;
using Welronia.Apps.BTgl.PageModels;
using Welronia.BusinessRules.BTgl;
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class ThermalComfort1Page : ContentPage
    {
        public ThermalComfort1Page()
        {
            InitializeComponent();
        }

        void OnActivityChanged(object sender, EventArgs e)
        {
            if (((Picker)sender).SelectedItem is TasaMetabolicaActividad activity && BindingContext is ThermalComfort1PageModel model)
            {
                model.TasaMetabolicaChangedCommand.Execute(activity.Nombre);
            }
        }
    }
}
