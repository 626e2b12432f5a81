/*
 * Runs Logic.LinkToMyAgentEntryPoint end to end as the host would, then reads back what it wrote
 * through Host.Stored. Host's setup gives each test an empty store file and a signed-in user whose
 * default agency, CSR and producer are the Host fields. A Person is created before each call so
 * that its timer is already running when the action dialog and message boxes open. It answers the
 * dialog with the named button, or closes it when given null, and records the caption of each
 * message box. The tests cover four cases: creating a personal auto customer, creating a
 * commercial customer, attaching a note to an existing customer, and inputs that return false and
 * store nothing.
 */
using System;
using System.Linq;
using LinkToMyAgent.Classes;
using NUnit.Framework;
using Proxies;
using SystemShared;

namespace LinkToMyAgent.Tests
{
    /// <summary>
    /// The entry point as the host calls it, with the dialog answered as a person would.
    /// </summary>
    [TestFixture]
    public class EntryPointTests : Host
    {
        [Test]
        public void CreateNewFromAutoQuoteWritesCustomerNoteDriversAndQuote()
        {
            // AutoQuote reads auto-quote.txt from the test directory; every name, driver and
            // vehicle asserted below comes from that file.
            var source = AutoQuote();
            bool done;
            using (var person = new Person("Create New"))
            {
                // Guid.Empty is passed because no customer is chosen; the "Create New" answer
                // makes the customer instead.
                done = new Logic().LinkToMyAgentEntryPoint(source, Guid.Empty);
                // The count is checked inside the using block, while Person is still listening,
                // because the boxes are answered from its timer.
                Assert.That(person.MessageBoxCaptions, Has.Count.EqualTo(1));
            }

            Assert.That(done, Is.True);
            var stored = Stored();
            var customer = stored.Customers.Single();
            // The customer's DisplayName is last name first with a comma, while the contacts at 52
            // use first-then-last order.
            Assert.That(customer.DisplayName, Is.EqualTo("Smith, John"));
            // "P" marks a personal customer with a PersonalCustomer linked by UID; the commercial
            // test expects "C" and a null PersonalCustomer.
            Assert.That(customer.CustomerLine, Is.EqualTo("P"));
            Assert.That(customer.PersonalCustomer.CustomerUID, Is.EqualTo(customer.UID));
            // All three UIDs come from the signed-in user's defaults that Host sets before each
            // test.
            Assert.That(new[] { customer.AgencyUID, customer.CSRUID, customer.ProducerUID }, Is.EqualTo(new[] { AgencyUID, CSRUID, ProducerUID }));

            var contact = customer.PrimaryContact;
            var address = contact.Addresses.Single();
            // The primary contact gets exactly one address, of type "M", and LocationAddress
            // points at that address's UID.
            Assert.That(new[] { address.AddressType, address.Street1, address.City, address.State, address.Zip }, Is.EqualTo(new[] { "M", "12 Main St", "Springfield", "IL", "62701" }));
            Assert.That(contact.LocationAddress, Is.EqualTo(address.UID));
            // Each phone is joined as sequence number, type letter and number: the two "O" phones
            // are numbered 1 and 2, and the "F" phone is numbered 3.
            Assert.That(contact.PhoneNumbers.Select(p => p.SequenceNumber + p.PhoneType + p.PhoneNumber1), Is.EqualTo(new[] { "1O217-555-0101", "2O217-555-0102", "3F217-555-0103" }));
            Assert.That(contact.EmailAddresses.Single().EmailType + contact.EmailAddresses.Single().Email, Is.EqualTo("Pjohn.smith@example.com"));

            var note = stored.Notes.Single();
            Assert.That(note.CustomerUID, Is.EqualTo(customer.UID));
            // The description is pinned exactly, including its leading space before the label.
            Assert.That(note.Description, Is.EqualTo(" Link To My Agent: Auto Quote"));
            // The raw message is compared with CRLF turned into LF, so the assertion holds
            // whatever line endings the file has on disk.
            Assert.That(note.Notes[0].Text, Is.EqualTo(source.Replace("\r\n", "\n")));
            // Only the RTF header and one label from the rendered text are checked, not the whole
            // RTF body.
            Assert.That(note.Notes[0].RTF, Does.StartWith("{\\rtf").And.Contains("Distanct Student Driver"));
            // The follow-up task is due the day after the run and belongs to the signed-in user,
            // both as primary user and as its only resource.
            Assert.That(note.Task.DueDate, Is.EqualTo(DateTime.Today.AddDays(1)));
            Assert.That(note.Task.PrimaryUserUID, Is.EqualTo(UserUID));
            Assert.That(note.Task.TaskResources.Single().UserUID, Is.EqualTo(UserUID));

            // One contact per driver, in the order of the message, each tied to the new customer.
            Assert.That(stored.Contacts.Select(c => c.DisplayName), Is.EqualTo(new[] { "John Smith", "Emma Smith" }));
            Assert.That(stored.Contacts.All(c => c.CustomerUID == customer.UID));
            Assert.That(stored.Contacts[0].AL3MaritalStatus, Is.EqualTo("M"));
            Assert.That(stored.Contacts[0].DateOfBirth, Is.EqualTo(new DateTime(1980, 4, 12)));
            // The first contact has no Driver record, while the second has one with DistantStudent
            // set.
            Assert.That(stored.Contacts[0].Driver, Is.Null);
            Assert.That(stored.Contacts[1].Driver.PersonalDriver.DistantStudent, Is.True);

            var quote = stored.Quotes.Single();
            Assert.That(quote.CustomerUID, Is.EqualTo(customer.UID));
            // Risks keep the order of the vehicles in the message, and each one has type "5VEH".
            Assert.That(quote.QuoteLines[0].Risks.Select(r => r.RiskType + " " + r.Vehicle.Make + " " + r.Vehicle.Year), Is.EqualTo(new[] { "5VEH Honda 2019", "5VEH Ford 2016" }));

            // A model year that is not a whole number is stored as 0, and the quote is still saved.
            using (new Person("Create New"))
            {
                // Only the second vehicle's year is changed, and this run stores a second quote
                // beside the first.
                Assert.That(new Logic().LinkToMyAgentEntryPoint(source.Replace("Model Year: 2016", "Model Year: 2016 approx"), Guid.Empty), Is.True);
            }
            // Last() picks the quote from the second run: the readable year stays 2019 and the
            // changed one becomes 0.
            Assert.That(Stored().Quotes.Last().QuoteLines[0].Risks.Select(r => r.Vehicle.Year), Is.EqualTo(new[] { 2019, 0 }));
        }

        [Test]
        public void SelectCurrentPutsTheNoteOnTheGivenCustomer()
        {
            // The existing customer is saved straight through the proxy, so the entry point only
            // has to attach to it.
            var existing = ProxyManager.ThinDataServiceProxy.NewCustomer();
            existing.DisplayName = "Lee, Ann";
            ProxyManager.ThinDataServiceProxy.SaveCustomer(existing, UserUID, true);

            using (var person = new Person("Select Current"))
            {
                // With "Select Current" the given UID receives the note, and no customer, contact
                // or quote is created.
                Assert.That(new Logic().LinkToMyAgentEntryPoint(Messages.Contact, existing.UID), Is.True);
                Assert.That(person.MessageBoxCaptions, Has.Count.EqualTo(1));
            }

            var stored = Stored();
            // Exactly the pre-saved customer is in the store, so no second customer was added.
            Assert.That(stored.Customers.Select(c => c.UID), Is.EqualTo(new[] { existing.UID }));
            Assert.That(stored.Notes.Single().CustomerUID, Is.EqualTo(existing.UID));
            Assert.That(stored.Notes.Single().Notes[0].Text, Is.EqualTo(Messages.Contact));
            Assert.That(stored.Contacts, Is.Empty);
            Assert.That(stored.Quotes, Is.Empty);
        }

        [Test]
        public void CreateNewFromCommercialQuoteMakesACommercialCustomer()
        {
            using (new Person("Create New"))
            {
                // Form_ID 7 takes the commercial path.
                Assert.That(new Logic().LinkToMyAgentEntryPoint(Messages.Commercial, Guid.Empty), Is.True);
            }

            var stored = Stored();
            var customer = stored.Customers.Single();
            Assert.That(customer.DisplayName, Is.EqualTo("Acme Widgets LLC"));
            Assert.That(customer.CustomerLine, Is.EqualTo("C"));
            // A commercial customer has no PersonalCustomer; its CommercialCustomer is linked by
            // UID instead.
            Assert.That(customer.PersonalCustomer, Is.Null);
            Assert.That(customer.CommercialCustomer.CustomerUID, Is.EqualTo(customer.UID));
            // CompanyName comes from the General section, while the person's name and email come
            // from the Contact section.
            Assert.That(customer.PrimaryContact.CompanyName, Is.EqualTo("Acme Widgets LLC"));
            Assert.That(customer.PrimaryContact.FirstName + " " + customer.PrimaryContact.LastName, Is.EqualTo("Mary Jones"));
            var email = customer.PrimaryContact.EmailAddresses.Single();
            // The email type here is "B", unlike "P" for the personal customer.
            Assert.That(email.EmailType + email.Email, Is.EqualTo("Bmary@acme.example"));
            Assert.That(customer.PrimaryContact.PhoneNumbers.Select(p => p.PhoneType + p.PhoneNumber1), Is.EqualTo(new[] { "O309-555-0100", "F309-555-0101" }));
            Assert.That(stored.Notes.Single().Description, Is.EqualTo(" Link To My Agent: Commercial Quote"));
            // This form stores a note but no quote.
            Assert.That(stored.Quotes, Is.Empty);
        }

        [Test]
        public void HarmlessMistakesReturnFalseAndWriteNothing()
        {
            // Text without Form_ID, and a Form_ID that is not a number: the format message, no dialog.
            foreach (var text in new[] { "Hello, please call me.", Messages.Contact.Replace("Form_ID: 5", "Form_ID: five") })
            {
                using (var person = new Person("Create New"))
                {
                    // A message is rejected before any dialog appears: the call returns false and
                    // shows one message box with an empty caption.
                    Assert.That(new Logic().LinkToMyAgentEntryPoint(text, Guid.Empty), Is.False);
                    Assert.That(person.DialogsSeen, Is.EqualTo(0));
                    Assert.That(person.MessageBoxCaptions, Is.EqualTo(new[] { "" }));
                }
            }

            // The dialog closed without a button.
            using (var person = new Person(null))
            {
                // Person(null) closes the dialog without clicking a button, and the call returns
                // false with no further message box.
                Assert.That(new Logic().LinkToMyAgentEntryPoint(Messages.Contact, Guid.Empty), Is.False);
                Assert.That(person.DialogsSeen, Is.EqualTo(1));
                Assert.That(person.MessageBoxCaptions, Is.Empty);
            }

            // A user without a default producer.
            SystemGlobals.User.DefaultProducerUID = null;
            // The producer was cleared just before this run. Host's setup signs in a new User for
            // each test, so the change does not reach other tests.
            using (var person = new Person("Create New"))
            {
                Assert.That(new Logic().LinkToMyAgentEntryPoint(Messages.Contact, Guid.Empty), Is.False);
                Assert.That(person.MessageBoxCaptions, Is.EqualTo(new[] { "User Setup Error" }));
            }

            var stored = Stored();
            // The sum covers all four runs above, so none of them wrote a record.
            Assert.That(stored.Customers.Count + stored.Notes.Count + stored.Contacts.Count + stored.Quotes.Count, Is.EqualTo(0));
        }
    }
}
