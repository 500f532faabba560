/*
 * Exposes the list of calculation types for a page to bind to. The list is loaded from an XML
 * resource embedded in the assembly when the page model is initialised.
 */
using System.Collections.Generic;
using FreshMvvm;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Models;

namespace Welronia.Apps.BTgl.PageModels
{
    public class CalculationTypesPageModel : FreshBasePageModel
    {
        private List<ListItem> _calculationTypes;

        public List<ListItem> CalculationTypes
        {
            get
            {
                return _calculationTypes;
            }
            set
            {
                // This is a reference comparison, so assigning the same list instance again raises
                // no change notification.
                if (_calculationTypes == value)
                {
                    return;
                }

                _calculationTypes = value;
                RaisePropertyChanged("CalculationTypes");
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            this.CalculationTypes = ResourcesHelper.LoadListItemsFromXmlResource("Welronia.Apps.BTgl.Resources.CalculationTypeItems.xml");
        }
    }
}
