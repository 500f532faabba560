/*
 * Lets the user pick an e-mail address from the device contacts for the send-results page. Once
 * permission is granted, LoadContacts builds a list of name-and-address entries grouped by
 * SortByCharacter and keeps it in App.CachedContacts, where later visits reuse it.
 * FilteredContacts is the bound view of that cache. Typing updates Filter, and
 * SearchTextChangedCommand rebuilds FilteredContacts from the cache. Choosing an entry passes its
 * address to the SendResultsPageModel given as init data, then pops this page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FreshMvvm;
using Xamarin.Forms;
using System.ComponentModel;
using Welronia.Apps.Common.Models;
using System.Collections.ObjectModel;
using Plugin.Contacts;
using Plugin.Contacts.Abstractions;
using Welronia.Apps.Common.Pages;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class SearchContactsPageModel : FreshBasePageModel
    {
        private SendResultsPageModel sendResultsPageModel;

        private string _filter;
        private Command<string> _contactSelectedCommand;
        private Command _searchTextChangedCommand;
        /// <summary>
        /// Readonly and only cleared and refilled, never replaced, so the bound list keeps the same
        /// collection instance.
        /// </summary>
        private readonly ObservableCollection<Grouping<string, ContactLite>> _filteredContacts;

        public SearchContactsPageModel(object initData)
        {
            _filteredContacts = new ObservableCollection<Grouping<string, ContactLite>>();
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            LoadContacts();

            // Selection calls SetEmail on this reference, so this page has to be opened with the
            // send-results page model as its init data.
            sendResultsPageModel = initData as SendResultsPageModel;
        }

        public string Filter
        {
            get { return _filter; }
            set
            {
                // Setting Filter does not filter by itself. The list changes only when
                // SearchTextChangedCommand runs, and that command reads this property rather than
                // a parameter, so Filter must be set first.
                if (string.Equals(_filter, value)) return;
                _filter = value;
                RaisePropertyChanged("SearchTextChangedCommand");
                RaisePropertyChanged("Filter");
            }
        }

        public Command<string> ContactSelectedCommand
        {
            get { return _contactSelectedCommand ?? (_contactSelectedCommand = new Command<string>((param) => ExecuteContactSelectedCommand(param), (param) => CurrentPage.IsBusy == false)); }
        }
        public Command SearchTextChangedCommand
        {
            get { return _searchTextChangedCommand ?? (_searchTextChangedCommand = new Command(() => ExecuteSearchTextChangedCommand(), () => CurrentPage.IsBusy == false)); }
        }

        private void ExecuteContactSelectedCommand(string email)
        {
            sendResultsPageModel.SetEmail(email);
            (Application.Current.MainPage as MasterDetailPage).PopPage(false, false);
        }
        private void ExecuteSearchTextChangedCommand()
        {
            FilterContacts(Filter);
        }

        public ObservableCollection<Grouping<string, ContactLite>> FilteredContacts
        {
            get { return _filteredContacts; }
        }

        public async Task LoadContacts()
        {
            var cachedContacts = ((App)Application.Current).CachedContacts;

            // A null cache means contacts were never loaded or permission was refused before; in
            // both cases permission is requested again.
            if (cachedContacts == null)
            {
                cachedContacts = new ObservableCollection<Grouping<string, ContactLite>>();

                CrossContacts.Current.PreferContactAggregation = false;

                bool permissionGranted = await CrossContacts.Current.RequestPermission();
                if (permissionGranted)
                {
                    #region LINQ
                    IEnumerable<Contact> contacts = CrossContacts.Current.Contacts.Where(c => Matches(c));
                    IEnumerable<Grouping<string, ContactLite>> sortedContacts;
                    List<ContactLite> contactsLite = new List<ContactLite>();

                    foreach (var contact in contacts)
                    {
                        // One entry is made per address, skipping any repeat of the same display
                        // name and address. A contact with two addresses gives two entries, while
                        // the same contact seen twice with one address gives one.
                        foreach (var email in contact.Emails)
                        {
                            if (contactsLite.FirstOrDefault(x => x.DisplayName == contact.DisplayName && x.Email == email.Address) == null)
                            {
                                contactsLite.Add(new ContactLite { FirstName = contact.FirstName, LastName = contact.LastName, DisplayName = contact.DisplayName, Email = email.Address });
                            }
                        }
                    }

                    // Entries are sorted by last name before grouping. GroupBy keeps that order
                    // inside each group, and the groups are then ordered by key.
                    sortedContacts = contactsLite
                        .OrderBy(contact => contact.LastName)
                        .GroupBy(contact => contact.SortByCharacter)
                        .Select(contactGroup => new Grouping<string, ContactLite>(contactGroup.Key, contactGroup))
                        .OrderBy(x => x.Key);
                    #endregion
                    foreach (var group in sortedContacts)
                    {
                        cachedContacts.Add(group);
                    }

                    ((App)Application.Current).CachedContacts = cachedContacts;
                }
            }
            // When permission is refused, cachedContacts is still the new empty collection, so the
            // list shows nothing and the app cache stays null.
            foreach (var group in cachedContacts)
            {
                _filteredContacts.Add(group);
            }
        }

        private bool Matches(Plugin.Contacts.Abstractions.Contact contact)
        {
            bool matches = false;
            // Contacts with neither a first nor a last name, or without any address, are left out
            // of the list.
            if (contact.FirstName != null || contact.LastName != null)
            {
                matches = contact.Emails.Any();
            }
            return matches;
        }

        private void FilterContacts(string filter)
        {
            var cachedContacts = ((App)Application.Current).CachedContacts;
            // Cleared before the null check, so with no cache the list ends up empty.
            _filteredContacts.Clear();

            if (cachedContacts == null) return;

            if (string.IsNullOrEmpty(filter))
            {
                foreach (var group in cachedContacts)
                {
                    _filteredContacts.Add(group);
                }
            }
            else
            {
                // Both sides are upper-cased, giving a case-insensitive substring match on
                // DisplayName; filter "an" matches any display name containing "AN" or "an".
                // Groups with no match are dropped, and a null or empty filter restores every
                // group.
                filter = filter.ToUpper();
                foreach (var group in cachedContacts)
                {
                    var filteredGroup = group.Where(vm => vm.DisplayName.ToUpper().Contains(filter));
                    if (filteredGroup.Any())
                        _filteredContacts.Add(new Grouping<string, ContactLite>(group.Key, filteredGroup));
                }
            }
        }

    }
}
