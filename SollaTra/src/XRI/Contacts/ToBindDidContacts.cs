/*
 * Holds one contact binding as an alias, a UnitType and an integer id, filled by the
 * three-argument constructor or left at defaults by the empty one.
 */
namespace SollaTra.XRI.Contacts
{
    using System;
    using XriConfigurationLib;

    public class ToBindDidContacts
    {
        public String Alias { get; set; }
        public UnitType Type { get; set; }
        public int Id { get; set; }

        public ToBindDidContacts()
        {
        }

        public ToBindDidContacts(String alias, UnitType type, int ID)
        {
            this.Alias = alias;
            this.Type = type;
            this.Id = ID;
        }
    }
}
