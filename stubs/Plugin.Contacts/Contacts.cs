// Stand-in for the NuGet package Xam.Plugin.Contacts, the device's address book, which the
// package registry does not serve here. It reads the contacts from the plain text file named by
// the environment variable BTGL_CONTACTS_FILE, else contacts.txt in the application data folder;
// one contact a line, "first name;last name;address[,address…]". No file, no contacts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Contacts.Abstractions;

namespace Plugin.Contacts.Abstractions
{
    public class Email
    {
        public string Address { get; set; }
    }

    public class Contact
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string DisplayName { get; set; }

        public List<Email> Emails { get; set; } = new List<Email>();
    }
}

namespace Plugin.Contacts
{
    public class CrossContacts
    {
        public static CrossContacts Current { get; } = new CrossContacts();

        /// <summary>Kept for the caller; the file holds each contact once already.</summary>
        public bool PreferContactAggregation { get; set; }

        /// <summary>The address book on this host is open to the app.</summary>
        public Task<bool> RequestPermission()
        {
            return Task.FromResult(true);
        }

        public IQueryable<Contact> Contacts
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("BTGL_CONTACTS_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "BTgl", "contacts.txt");
                if (!File.Exists(path))
                {
                    return Enumerable.Empty<Contact>().AsQueryable();
                }
                return File.ReadAllLines(path)
                    .Select(line => line.Split(';'))
                    .Where(fields => fields.Length == 3)
                    .Select(fields => new Contact
                    {
                        FirstName = NullIfEmpty(fields[0]),
                        LastName = NullIfEmpty(fields[1]),
                        DisplayName = (fields[0].Trim() + " " + fields[1].Trim()).Trim(),
                        Emails = fields[2].Split(',').Select(a => a.Trim()).Where(a => a.Length > 0)
                            .Select(a => new Email { Address = a }).ToList()
                    })
                    .ToList()
                    .AsQueryable();
            }
        }

        static string NullIfEmpty(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        }
    }
}
