// Stand-in for the host system's Entities assembly (the customer, contact, note, task, interest,
// quote and risk records, and the IMSEntities context). Only the members that the module uses are
// here; every collection that a caller adds to is created with its record.
using System;
using System.Collections.Generic;
using Entities.Risks;
using Proxies;

namespace Entities
{
    public class Customer
    {
        public Guid UID { get; set; }
        public bool Active { get; set; }
        public string CustomerType { get; set; }
        public DateTime CustomerSince { get; set; }
        public Guid AgencyUID { get; set; }
        public Guid CSRUID { get; set; }
        public Guid ProducerUID { get; set; }
        public string DisplayName { get; set; }
        public string CustomerLine { get; set; }
        public CommercialCustomer CommercialCustomer { get; set; }
        public PersonalCustomer PersonalCustomer { get; set; }
        public Contact PrimaryContact { get; set; }
    }

    public class CommercialCustomer
    {
        public Guid CustomerUID { get; set; }
    }

    public class PersonalCustomer
    {
        public Guid CustomerUID { get; set; }
    }

    public class Contact
    {
        public Guid UID { get; set; }
        /// <summary>
        /// The customer that the contact was made for.
        /// </summary>
        public Guid CustomerUID { get; set; }
        public bool Active { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string SSN { get; set; }
        public string LicenseNumber { get; set; }
        public string LicenseState { get; set; }
        public DateTime? LicenseExpirationDate { get; set; }
        public string AL3MaritalStatus { get; set; }
        public string RelationToPrimaryDescription { get; set; }
        public Guid LocationAddress { get; set; }
        public Guid BillingAddress { get; set; }
        public List<Address> Addresses { get; set; } = new List<Address>();
        public List<PhoneNumber> PhoneNumbers { get; set; } = new List<PhoneNumber>();
        public List<EmailAddress> EmailAddresses { get; set; } = new List<EmailAddress>();
        public Driver Driver { get; set; }

        /// <summary>
        /// Gives the contact a driver record, once.
        /// </summary>
        public void AssignDriver()
        {
            if (Driver == null)
            {
                Driver = new Driver();
            }
        }
    }

    public class Driver
    {
        public PersonalDriver PersonalDriver { get; set; }

        /// <summary>
        /// Gives the driver a personal-driver record, once.
        /// </summary>
        public void AssignPersonalDriver()
        {
            if (PersonalDriver == null)
            {
                PersonalDriver = new PersonalDriver();
            }
        }
    }

    public class PersonalDriver
    {
        public bool DistantStudent { get; set; }
    }

    public class Address
    {
        public Guid UID { get; set; }
        public string AddressType { get; set; }
        public string Street1 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
    }

    public class PhoneNumber
    {
        public Guid UID { get; set; }
        public string PhoneNumber1 { get; set; }
        public string PhoneType { get; set; }
        public int SequenceNumber { get; set; }
    }

    public class EmailAddress
    {
        public Guid UID { get; set; }
        public string Email { get; set; }
        public int SequenceNumber { get; set; }
        public string EmailType { get; set; }
    }

    public class NoteHeader
    {
        private Task _task;

        public Guid UID { get; set; }
        /// <summary>
        /// The customer that the note was made for.
        /// </summary>
        public Guid CustomerUID { get; set; }
        public string Description { get; set; }
        public List<Note> Notes { get; set; } = new List<Note>();

        /// <summary>
        /// The follow-up task. A task given to the header is linked to it by the header's UID.
        /// </summary>
        public Task Task
        {
            get { return _task; }
            set
            {
                _task = value;
                if (_task != null)
                {
                    _task.NoteHeaderUID = UID;
                }
            }
        }
    }

    public class Note
    {
        public string Text { get; set; }
        public string RTF { get; set; }
    }

    public class Task
    {
        public Guid NoteHeaderUID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public string Priority { get; set; }
        public string Status { get; set; }
        public int PercentComplete { get; set; }
        public Guid PrimaryUserUID { get; set; }
        public List<TaskResource> TaskResources { get; set; } = new List<TaskResource>();
    }

    public class TaskResource
    {
        public Guid TaskUID { get; set; }
        public Guid UserUID { get; set; }
    }

    public class Interest
    {
        public Guid UID { get; set; }
        public bool Active { get; set; }
        public string InterestType { get; set; }
        public string DisplayName { get; set; }
        public string ShortName { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
    }

    /// <summary>
    /// The host's data context, reduced to its interests. Changes are held until SaveChanges
    /// writes them to the store.
    /// </summary>
    public class IMSEntities : IDisposable
    {
        public InterestSet Interests { get; } = new InterestSet();

        public int SaveChanges()
        {
            var pending = Interests.Pending.ToArray();
            Store.Update(records => Array.ForEach(pending, i => Store.Put(records.Interests, i, x => x.UID == i.UID)));
            Interests.Pending.Clear();
            return pending.Length;
        }

        public void Dispose()
        {
            Interests.Pending.Clear();
        }
    }

    public class InterestSet
    {
        internal List<Interest> Pending { get; } = new List<Interest>();

        public void ApplyChanges(Interest interest)
        {
            Pending.Add(interest);
        }
    }
}

namespace Entities.Quotes
{
    public class Quote
    {
        public Guid UID { get; set; }
        /// <summary>
        /// The customer that the quote was made for.
        /// </summary>
        public Guid CustomerUID { get; set; }
        public List<QuoteLine> QuoteLines { get; set; } = new List<QuoteLine>();
    }

    public class QuoteLine
    {
        public Guid UID { get; set; }
        public List<Risk> Risks { get; set; } = new List<Risk>();
    }
}

namespace Entities.Risks
{
    public class Risk
    {
        public Guid UID { get; set; }
        public string RiskType { get; set; }
        public Vehicle Vehicle { get; set; }
    }

    public class Vehicle
    {
        public string VIN { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public int Year { get; set; }
    }
}
