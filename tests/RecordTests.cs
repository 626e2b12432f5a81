/*
 * Calls Logic's actions and L2MAEntities members directly, without the entry point or its dialog,
 * on data parsed by SelectFormTests.Parse. Results are read back from the test's store or through
 * ThinDataServiceProxy. Host gives each test an empty store and a signed-in user, whose UID is the
 * one expected on tasks. The last two tests check helper rules in isolation: length cutting and
 * the date fallback.
 */
using System;
using System.Linq;
using LinkToMyAgent.Classes;
using NUnit.Framework;
using Proxies;

namespace LinkToMyAgent.Tests
{
    /// <summary>
    /// What Logic's actions and L2MAEntities write for other callers, and the rules they rest on.
    /// </summary>
    [TestFixture]
    public class RecordTests : Host
    {
        [Test]
        public void Action2WritesANoteWithAHighPriorityTask()
        {
            // The UID is never saved as a customer, yet the note is still stored under it.
            var customerUID = Guid.NewGuid();
            // The third argument becomes the note text, and the description is "Call about "
            // followed by the form type.
            Logic.Action2(SelectFormTests.Parse(Messages.Loss), customerUID, "Hail damage, call back");

            var note = Stored().Notes.Single();
            Assert.That(note.CustomerUID, Is.EqualTo(customerUID));
            Assert.That(note.Description, Is.EqualTo("Call about Claim"));
            Assert.That(note.Notes[0].Text, Is.EqualTo("Hail damage, call back"));
            // The task is stored with status "P", priority "H" and 0 percent complete.
            Assert.That(new object[] { note.Task.Status, note.Task.Priority, note.Task.PercentComplete }, Is.EqualTo(new object[] { "P", "H", 0 }));
            var resource = note.Task.TaskResources.Single();
            Assert.That(resource.UserUID, Is.EqualTo(UserUID));
            // TaskResource.TaskUID equals the note's UID, so the note and its task share one UID.
            Assert.That(resource.TaskUID, Is.EqualTo(note.UID));
        }

        [Test]
        public void Action10SavesTheHolderAsAnInterest()
        {
            Logic.Action10(SelectFormTests.Parse(Messages.Acord));

            var interest = Stored().Interests.Single();
            Assert.That(new object[] { interest.Active, interest.InterestType, interest.DisplayName, interest.ShortName },
                Is.EqualTo(new object[] { true, "H", "First National Bank", "First Nati" }));
            // The holder's email is stored without its mailto suffix.
            Assert.That(new[] { interest.Street1, interest.Street2, interest.City, interest.State, interest.Zip, interest.Email, interest.PhoneNumber, interest.FaxNumber },
                Is.EqualTo(new[] { "9 Bank St", "Suite 4", "Springfield", "IL", "62701", "loans@bank.example", "217-555-0100", "217-555-0199" }));
        }

        [Test]
        public void PhonesAreNumberedInOrderWhenTheDayPhoneIsMissing()
        {
            // With the daytime phone removed, the evening phone and fax are numbered 1 and 2,
            // leaving no gap for the missing phone.
            var data = SelectFormTests.Parse(Messages.Contact.Replace("309-555-0001", ""));
            var customer = new L2MAEntities().CreateCustomerL2MA(data);

            var stored = ProxyManager.ThinDataServiceProxy.GetCustomer(customer.UID);
            Assert.That(stored.PrimaryContact.PhoneNumbers.Select(p => p.SequenceNumber + p.PhoneType + p.PhoneNumber1), Is.EqualTo(new[] { "1O309-555-0002", "2F309-555-0003" }));
        }

        [Test]
        public void VehicleWithoutVinMakeOrModel()
        {
            var quote = ProxyManager.ThinDataServiceProxy.NewQuote(Guid.NewGuid());
            var data = new LinkAgentData
            {
                VehicleSection = new[] { new Vehicle { VIN = "", Year = "" }, new Vehicle { VIN = "1FTEW1EF5GK000002123456789", Make = "Ford", Model = "F-150", Year = "2016" } }.ToList()
            };
            // The first argument is null here; vehicles are added as risks on the first quote line
            // of the quote that is passed in.
            new L2MAEntities().CreateVehicleL2MA(null, data, quote);

            // A missing VIN, make or model becomes "None Provided" and an empty year becomes 0.
            // The 26-character VIN keeps its first 25 characters.
            Assert.That(quote.QuoteLines[0].Risks.Select(r => string.Join("|", r.Vehicle.VIN, r.Vehicle.Make, r.Vehicle.Model, r.Vehicle.Year)),
                Is.EqualTo(new[] { "None Provided|None Provided|None Provided|0", "1FTEW1EF5GK00000212345678|Ford|F-150|2016" }));
        }

        [Test]
        public void ProcessStringWithLimitedLengthCutsAndTrimsOnlyLongText()
        {
            // The 11-character input is cut to 9 characters, "ABCDEFGH ", and then trimmed.
            Assert.That(L2MAEntities.ProcessStringWithLimitedLength("ABCDEFGH IJ", 9), Is.EqualTo("ABCDEFGH"));
            // The input is under the limit, so it comes back untouched, spaces included.
            Assert.That(L2MAEntities.ProcessStringWithLimitedLength(" ABC ", 9), Is.EqualTo(" ABC "));
            Assert.That(L2MAEntities.ProcessStringWithLimitedLength(null, 9), Is.Null);
        }

        [Test]
        public void ReturnDateTimeGivesTheDefaultForTextThatIsNotADate()
        {
            var fallback = new DateTime(2000, 1, 1);
            // Text that is not a date returns the supplied default, which may be null, while a
            // valid date string is parsed.
            Assert.That(L2MAEntities.ReturnDateTime("not a date", fallback), Is.EqualTo(fallback));
            Assert.That(L2MAEntities.ReturnDateTime("not a date", null), Is.Null);
            Assert.That(L2MAEntities.ReturnDateTime("2028-04-12", null), Is.EqualTo(new DateTime(2028, 4, 12)));
        }
    }
}
