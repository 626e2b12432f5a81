/*
 * Runs Logic's parsers on the Messages texts. SelectForm is called on CleanSourceCode output as
 * the entry point calls it, and BreakApartData, GetFormData and GetGeneralData are also tested on
 * their own. Each test checks the LinkAgentData fields that one form type fills, and in places the
 * sections it leaves null. Expected values are copied from Messages, so the two files must change
 * together. Parse is shared with RecordTests, which uses it to build input for the actions.
 */
using System;
using System.Linq;
using LinkToMyAgent.Classes;
using NUnit.Framework;

namespace LinkToMyAgent.Tests
{
    /// <summary>
    /// SelectForm on each form type that it parses, as the entry point calls it, and the rules
    /// that the parsers rest on.
    /// </summary>
    [TestFixture]
    public class SelectFormTests
    {
        /// <summary>
        /// Parses a message as the entry point does, and fails the test if it is rejected.
        /// </summary>
        internal static LinkAgentData Parse(string text)
        {
            // SelectForm takes both the cleaned and the original text. A rejected message comes
            // back with FormData null, and the test fails at that point with a clear message.
            var data = Logic.SelectForm(Logic.CleanSourceCode(text), text);
            Assert.That(data.FormData, Is.Not.Null, "the message was rejected");
            return data;
        }

        [Test]
        public void HomeQuote()
        {
            var data = Parse(Messages.Home);
            var home = data.HomeSection;
            // These values come from many pairs packed on one line and are still separated by
            // their keys.
            Assert.That(new[] { home.Yearbuilt, home.Occupancy, home.HomeType, home.Construction }, Is.EqualTo(new[] { "1990", "Owner", "Ranch", "Frame" }));
            Assert.That(new[] { home.GarageHave, home.Cars, home.GarageSize, home.BasementHave, home.Finished, home.BasementSize }, Is.EqualTo(new[] { "Yes", "2", "Attached", "Yes", "No", "Full" }));
            Assert.That(new[] { home.Smoke, home.Security, home.HeatingUpdated, home.PlumbingUpdated, home.RoofUpdated }, Is.EqualTo(new[] { "Yes", "No", "2015", "2012", "2018" }));
            Assert.That(new[] { home.PoolHave, home.PoolType, home.DivingBoard, home.Slide, home.PoolFenced }, Is.EqualTo(new[] { "Yes", "Inground", "No", "Yes", "Yes" }));
            // Three rows, one per carrier line: blank carrier fields give empty strings, and the
            // single HadPriorCoverage answer appears in every row.
            Assert.That(data.PriorCoverageSection.Select(p => p.HadPriorCoverage + "|" + p.Carrier + "|" + p.PolicyNumber + "|" + p.ExpDate),
                Is.EqualTo(new[] { "Yes|Acme Mutual|AM-1|2027-01-01", "Yes|||", "Yes|||" }));
            Assert.That(data.ExtraSection.Reason + "|" + data.ExtraSection.Comment, Is.EqualTo("Shopping|Call after noon"));
            // A home quote leaves the vehicle section null rather than empty.
            Assert.That(data.VehicleSection, Is.Null);
        }

        [Test]
        public void CertificateRequestWithHolder()
        {
            var data = Parse(Messages.Acord);
            var acord = data.AcordSection;
            Assert.That(new[] { acord.Form75, acord.Form25, acord.Form26, acord.Form24, acord.Form28, acord.Form27 }, Is.EqualTo(new[] { "No", "Yes", "No", "No", "Yes", "No" }));
            var holder = data.HolderSection;
            Assert.That(new[] { holder.Name1, holder.Name2, holder.Address1, holder.Address2, holder.City, holder.State, holder.Zip },
                Is.EqualTo(new[] { "First National Bank", "Loan Dept", "9 Bank St", "Suite 4", "Springfield", "IL", "62701" }));
            // The mailto suffix is stripped from the holder email.
            Assert.That(new[] { holder.Email, holder.Phone, holder.Fax }, Is.EqualTo(new[] { "loans@bank.example", "217-555-0100", "217-555-0199" }));
            // The shared General block is still parsed alongside the certificate sections.
            Assert.That(data.GeneralSection.City, Is.EqualTo("Peoria"));
        }

        [Test]
        public void Claim()
        {
            var loss = Parse(Messages.Loss).LossSection;
            Assert.That(new[] { loss.Date, loss.Description, loss.PolicyNumber, loss.PolicyType, loss.DateReportedToCarrier, loss.CarrierName },
                Is.EqualTo(new[] { "2026-12-01", "Hail damage", "HO-1", "Home", "2026-12-02", "Acme Mutual" }));
            // The Yes answer is turned into a bool.
            Assert.That(loss.ReportedToCarrier, Is.True);
        }

        [Test]
        public void ContactWithoutReason()
        {
            var data = Parse(Messages.Contact);
            // A section without a Reason key gives null, not an empty string.
            Assert.That(data.ExtraSection.Reason, Is.Null);
            Assert.That(data.ExtraSection.Comment, Is.EqualTo("Please call me"));
            Assert.That(data.GeneralSection.LastName, Is.EqualTo("Lee"));
        }

        [Test]
        public void PolicyChange()
        {
            var policy = Parse(Messages.PolicyChange).PolicySection;
            // Change is the last field and runs to the end of the text.
            Assert.That(new[] { policy.Number, policy.Type, policy.Carrier, policy.Change }, Is.EqualTo(new[] { "PA-77", "Auto", "Acme Mutual", "Add my daughter as a driver" }));
        }

        [Test]
        public void LifeQuoteReadsSelfThenSpouse()
        {
            var people = Parse(Messages.Life).LifeContact;
            // Type records which section each person came from. DateOfBirth is read despite the
            // different key case in the two sections.
            Assert.That(people.Select(p => string.Join("|", p.Type, p.FirstName, p.LastName, p.DateOfBirth, p.Smoke, p.Height, p.Weight, p.Sex, p.Married)),
                Is.EqualTo(new[] { "Self|Ann|Lee|1985-01-02|No|5'6|140|F|Yes", "Spouse|Bob|Lee|1984-03-04|Yes|6'0|190|M|Yes" }));
        }

        [Test]
        public void AircraftQuoteWithPilotAndLossHistory()
        {
            var data = Parse(Messages.Aircraft);
            var aircraft = data.AircraftSection.Single();
            // ID is the section number as an int, while the other values stay strings.
            Assert.That(new object[] { aircraft.ID, aircraft.FAANo, aircraft.Model, aircraft.Year, aircraft.TotalEngineTimeSinceOverhaul, aircraft.InflatableRestraints },
                Is.EqualTo(new object[] { 1, "N123AB", "Cessna 172", "1978", "900", "No" }));
            var pilot = data.PilotSection.Single();
            Assert.That(new object[] { pilot.ID, pilot.Name, pilot.DOB, pilot.Private, pilot.Commercial, pilot.MakeModel, pilot.LastMonths, pilot.Schools },
                Is.EqualTo(new object[] { 1, "Ann Lee", "1985-01-02", "Yes", "No", "C172", "40", "None" }));
            var loss = data.PilotLossSection.Single();
            // ID 1 ties the loss to pilot 1.
            Assert.That(new object[] { loss.ID, loss.CarrierName, loss.Date, loss.PolicyNumber, loss.Loss, loss.PaidAmount, loss.Occurrence },
                Is.EqualTo(new object[] { 1, "Sky Mutual", "2020-07-01", "AV-1", "Prop strike", "12000", "Taxi" }));
        }

        [Test]
        public void InstallReadsAllUserAndCarrierRows()
        {
            var data = Parse(Messages.Install());
            // The install form has no General section, so GeneralSection stays null.
            Assert.That(data.GeneralSection, Is.Null);
            // Empty rows are skipped. Names are title-cased, emails are lowercased without mailto,
            // and News Yes/No becomes a bool. Row 15 shows that the last row is read.
            Assert.That(data.UserSection.Select(u => string.Join("|", u.FirstName, u.LastName, u.Email, u.Title, u.Newsletter)), Is.EqualTo(new[]
            {
                "John|Smith|john@agency.example|CSR|True",
                "Mary Ann|Smith|mary@agency.example|Producer|False",
                "Last|Row|last@agency.example|Owner|True"
            }));
            // Carriers follow the same rules; row 20 is the final row.
            Assert.That(data.CarrierSection.Select(c => string.Join("|", c.Carrier, c.RepName, c.RepPhone, c.RepEmail)), Is.EqualTo(new[]
            {
                "Acme Mutual|Bob Stone|309-555-0100|bob@acme.example",
                "Prairie Insurance|Sue Park|309-555-0200|sue@prairie.example"
            }));
        }

        [Test]
        public void NewsletterSignUp()
        {
            var user = Parse(Messages.Newsletter).UserSection.Single();
            // Newsletter is true although the message has no News field, and the names are
            // capitalized.
            Assert.That(new object[] { user.FirstName, user.LastName, user.Email, user.Newsletter }, Is.EqualTo(new object[] { "Jane", "Doe", "jane@acme.example", true }));
        }

        [Test]
        public void BreakApartDataGivesOneChunkForEachSectionPresent()
        {
            // The chunks come in a fixed section order, not the message's order: Life sends Self
            // and Spouse before Prior Coverage and Extra.
            var chunks = Logic.BreakApartData(Messages.Life);
            Assert.That(chunks.Select(c => c.Split('\n')[0]), Is.EqualTo(new[] { "~General", "~Prior Coverage", "~Extra", "~Self", "~Spouse" }));
            // Each chunk drops its trailing newline, so it ends at the last field's value.
            Assert.That(chunks[0], Does.EndWith("Best time to call: Noon"));
            Assert.That(chunks[2], Is.EqualTo("~Extra\nReason: Shopping\nComment: Call after noon"));

            var newsletter = Logic.BreakApartData(Messages.Newsletter);
            // Text with no trailing newline still yields one whole chunk.
            Assert.That(newsletter, Is.EqualTo(new[] { "~General\nCompany: Acme Widgets LLC\nFirst: jane\nLast: doe\nEmail: jane@acme.example" }));
        }

        [Test]
        public void FormDataWithAndWithoutDirectionAndLine()
        {
            // All fields sit on one line. Direction "Yes" sets FormIsCustomer, and the Date_Stamp
            // time is kept.
            var full = Logic.GetFormData("Form_ID: 2 Form_Type: Auto Quote Date_Stamp: 2026-12-14 10:30 Direction: Yes Line: 3 ~General");
            Assert.That(new object[] { full.FormID, full.FormType, full.FormDateStamp, full.FormIsCustomer, full.FormLine },
                Is.EqualTo(new object[] { 2, "Auto Quote", new DateTime(2026, 12, 14, 10, 30, 0), true, 3 }));

            // Lowercase "yes" gives false. A missing Line gives 0, and a date without a time gives
            // midnight.
            var noLine = Logic.GetFormData("Form_ID: 5 Form_Type: Contact Date_Stamp: 2026-12-14 Direction: yes ~General");
            Assert.That(new object[] { noLine.FormDateStamp, noLine.FormIsCustomer, noLine.FormLine }, Is.EqualTo(new object[] { new DateTime(2026, 12, 14), false, 0 }));

            // A missing Direction also gives false, while Line is still read.
            var noDirection = Logic.GetFormData("Form_ID: 5 Form_Type: Contact Date_Stamp: 2026-12-14 Line: 2 ~General");
            Assert.That(new object[] { noDirection.FormDateStamp, noDirection.FormIsCustomer, noDirection.FormLine }, Is.EqualTo(new object[] { new DateTime(2026, 12, 14), false, 2 }));
        }

        [Test]
        public void GeneralLayouts()
        {
            // The second argument is the Form_ID and chooses the layout; form 1 reads years at
            // residence and own/rent.
            var home = Logic.GetGeneralData(Logic.CleanSourceCode(Messages.Home), 1);
            Assert.That(new[] { home.Zip, home.YearsAtResidence, home.OwnRent, home.Email, home.PhoneDay, home.PhoneEvening, home.Fax, home.BestTimeToCall },
                Is.EqualTo(new[] { "61602", "4", "Own", "ann@lee.example", "309-555-0001", "309-555-0002", "309-555-0003", "Noon" }));

            // Form 7 fills the names and email from the Contact section and the company details
            // from General.
            var commercial = Logic.GetGeneralData(Logic.CleanSourceCode(Messages.Commercial), 7);
            Assert.That(new[] { commercial.Company, commercial.FirstName, commercial.LastName, commercial.Address, commercial.Zip, commercial.Email, commercial.PhoneDay, commercial.Fax, commercial.Website },
                Is.EqualTo(new[] { "Acme Widgets LLC", "Mary", "Jones", "5 Industrial Way", "61602", "mary@acme.example", "309-555-0100", "309-555-0101", "acme.example" }));

            var plain = Logic.GetGeneralData(Logic.CleanSourceCode(Messages.Contact), 5);
            // The plain layout leaves YearsAtResidence null.
            Assert.That(new[] { plain.FirstName, plain.LastName, plain.Address, plain.City, plain.State, plain.Zip, plain.Email, plain.YearsAtResidence },
                Is.EqualTo(new[] { "Ann", "Lee", "1 Oak Rd", "Peoria", "IL", "61602", "ann@lee.example", null }));
        }
    }
}
