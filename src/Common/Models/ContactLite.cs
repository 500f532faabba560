namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// One address of a contact, grouped in lists by SortByCharacter.
    /// </summary>
    public class ContactLite
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string DisplayName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// The upper-case initial of the last name, else of the display name; "#" when there is
        /// none.
        /// </summary>
        public string SortByCharacter
        {
            get
            {
                var name = string.IsNullOrWhiteSpace(LastName) ? DisplayName : LastName;
                return string.IsNullOrWhiteSpace(name) ? "#" : name.Trim().Substring(0, 1).ToUpperInvariant();
            }
        }
    }
}
