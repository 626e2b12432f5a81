// Stand-in for the host system's Proxies assembly: its data service, as a small working
// replacement. It keeps what is saved and hands out copies, as a server does: every record lives
// in one XML file, whose path is the L2MA_STORE environment variable (default: l2ma-store.xml in
// the working folder), so a later run can read what an earlier run wrote.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Entities;
using Entities.Quotes;

namespace Proxies
{
    public static class ProxyManager
    {
        public static ThinDataServiceProxy ThinDataServiceProxy { get; } = new ThinDataServiceProxy();
    }

    public class ThinDataServiceProxy
    {
        /// <summary>
        /// A new, unsaved customer with an empty primary contact.
        /// </summary>
        public Customer NewCustomer()
        {
            return new Customer { UID = Guid.NewGuid(), PrimaryContact = new Contact { UID = Guid.NewGuid() } };
        }

        public void SaveCustomer(Customer customer, Guid userUID, bool saveOption)
        {
            Store.Update(records => Store.Put(records.Customers, customer, c => c.UID == customer.UID));
        }

        /// <summary>
        /// The saved customer with this UID, or null when there is none.
        /// </summary>
        public Customer GetCustomer(Guid customerUID)
        {
            return Store.Read().Customers.FirstOrDefault(c => c.UID == customerUID);
        }

        /// <summary>
        /// A new, unsaved note header for the customer, holding one empty note.
        /// </summary>
        public NoteHeader NewNote(Guid customerUID)
        {
            var header = new NoteHeader { UID = Guid.NewGuid(), CustomerUID = customerUID };
            header.Notes.Add(new Note());
            return header;
        }

        public void SaveNote(NoteHeader noteHeader, Guid userUID, bool saveOption)
        {
            Store.Update(records => Store.Put(records.Notes, noteHeader, n => n.UID == noteHeader.UID));
        }

        /// <summary>
        /// A new, unsaved contact for the customer.
        /// </summary>
        public Contact NewContact(Guid customerUID)
        {
            return new Contact { UID = Guid.NewGuid(), CustomerUID = customerUID };
        }

        public void SaveContact(Contact contact, Guid userUID, bool saveOption)
        {
            Store.Update(records => Store.Put(records.Contacts, contact, c => c.UID == contact.UID));
        }

        /// <summary>
        /// A new, unsaved quote for the customer, holding one empty quote line.
        /// </summary>
        public Quote NewQuote(Guid customerUID)
        {
            var quote = new Quote { UID = Guid.NewGuid(), CustomerUID = customerUID };
            quote.QuoteLines.Add(new QuoteLine { UID = Guid.NewGuid() });
            return quote;
        }

        public void SaveQuote(Quote quote, Guid userUID, bool saveOption)
        {
            Store.Update(records => Store.Put(records.Quotes, quote, q => q.UID == quote.UID));
        }
    }

    /// <summary>
    /// Everything the store file holds.
    /// </summary>
    public class StoreRecords
    {
        public List<Customer> Customers { get; set; } = new List<Customer>();
        public List<NoteHeader> Notes { get; set; } = new List<NoteHeader>();
        public List<Contact> Contacts { get; set; } = new List<Contact>();
        public List<Quote> Quotes { get; set; } = new List<Quote>();
        public List<Interest> Interests { get; set; } = new List<Interest>();
    }

    /// <summary>
    /// Reads and writes the store file. Records are written as XML, so what a caller changes after
    /// a save stays out of the store until it saves again.
    /// </summary>
    internal static class Store
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(StoreRecords));

        public static string FilePath
        {
            get { return Path.GetFullPath(Environment.GetEnvironmentVariable("L2MA_STORE") ?? "l2ma-store.xml"); }
        }

        public static StoreRecords Read()
        {
            if (!File.Exists(FilePath))
            {
                return new StoreRecords();
            }
            using (var stream = File.OpenRead(FilePath))
            {
                return (StoreRecords)Serializer.Deserialize(stream);
            }
        }

        public static void Update(Action<StoreRecords> change)
        {
            var records = Read();
            change(records);
            using (var stream = File.Create(FilePath))
            {
                Serializer.Serialize(stream, records);
            }
        }

        /// <summary>
        /// Puts the record in the list in place of the one that it replaces, if any.
        /// </summary>
        public static void Put<T>(List<T> list, T record, Predicate<T> replaces)
        {
            list.RemoveAll(replaces);
            list.Add(record);
        }
    }
}
