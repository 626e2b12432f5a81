using Entities;
using Entities.Quotes;
using Entities.Risks;
using Proxies;
using System;
using System.Linq;
using System.Windows.Forms;

namespace LinkToMyAgent.Classes
{
  public class L2MAEntities
  {
    /// <summary>
    /// Creates a new Customer and Contact, assigns the info from L2MA and saves
    /// </summary>
    /// <param name="agentData">The XML data object from L2MA</param>
    /// <returns>Returns the newly created Customer Object</returns>
    public Customer CreateCustomerL2MA(LinkAgentData agentData)
    {
      string msg = "The current user is missing:";

      bool missingInfo = false;

      // Every default is checked before reporting, so the user sees all missing items in one
      // message instead of fixing them one at a time.
      if (!SystemShared.SystemGlobals.User.DefaultAgencyUID.HasValue)
      {
        msg = msg + Environment.NewLine + "Default Agency Info";
        missingInfo = true;
      }
      if (!SystemShared.SystemGlobals.User.DefaultCSRUID.HasValue)
      {
        msg = msg + Environment.NewLine + "Default CSR Info";
        missingInfo = true;
      }
      if (!SystemShared.SystemGlobals.User.DefaultProducerUID.HasValue)
      {
        msg = msg + Environment.NewLine + "Default Producer Info";
        missingInfo = true;
      }

      if (missingInfo)
      {
        MessageBox.Show(msg, "User Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Callers get null here and must check for it before creating notes, contacts or quotes.
        return null;
      }

      Customer cust = ProxyManager.ThinDataServiceProxy.NewCustomer();
      cust.UID = Guid.NewGuid();
      cust.Active = true;
      cust.CustomerType = "P";
      cust.CustomerSince = DateTime.Today;
      // These casts rely on the HasValue checks above; without them they would throw on a missing
      // default.
      cust.AgencyUID = (Guid)SystemShared.SystemGlobals.User.DefaultAgencyUID;
      cust.CSRUID = (Guid)SystemShared.SystemGlobals.User.DefaultCSRUID;
      cust.ProducerUID = (Guid)SystemShared.SystemGlobals.User.DefaultProducerUID;

      // Form 7 takes the commercial path. AddEmailToContact makes the same test to pick the email
      // type, so change both together.
      if (agentData.FormData.FormID == 7)
      {
        cust.DisplayName = agentData.GeneralSection.Company;
        cust.CustomerLine = "C";
        cust.CommercialCustomer = new Entities.CommercialCustomer();
        cust.CommercialCustomer.CustomerUID = cust.UID;
      }
      else
      {
        cust.DisplayName = agentData.GeneralSection.LastName + ", " + agentData.GeneralSection.FirstName;
        cust.CustomerLine = "P";
        cust.PersonalCustomer = new Entities.PersonalCustomer();
        cust.PersonalCustomer.CustomerUID = cust.UID;
      }
      // This must run after DisplayName is set, because the primary contact copies the customer's
      // DisplayName.
      AppendPrimaryContact(cust, agentData);

      ProxyManager.ThinDataServiceProxy.SaveCustomer(cust, SystemShared.SystemGlobals.User.UID, true);

      return cust;
    }

    /// <summary>
    /// Creates a Primary Contact for the supplied Customer obj and assigns L2MA is available
    /// </summary>
    /// <param name="customer">Customer object with populated values from the supplied L2MA xml</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    private void AppendPrimaryContact(Customer customer, LinkAgentData agentData)
    {
      // This fills the PrimaryContact that came with NewCustomer rather than adding a new contact.
      Contact prime = customer.PrimaryContact;
      prime.UID = Guid.NewGuid();
      prime.FirstName = agentData.GeneralSection.FirstName;
      prime.LastName = agentData.GeneralSection.LastName;
      prime.DisplayName = customer.DisplayName;
      prime.CompanyName = agentData.GeneralSection.Company;

      AddAddressToContact(prime, agentData);
      AddPhoneNumberToContact(prime, agentData);
      AddEmailToContact(prime, agentData);
    }

    /// <summary>
    /// Adds Address object with values from the L2MA Xml file
    /// </summary>
    /// <param name="contact">Contact obj properties to be populated on new Customer obj</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    private void AddAddressToContact(Contact contact, LinkAgentData agentData)
    {
      Entities.Address address = new Entities.Address();
      address.UID = Guid.NewGuid();
      address.AddressType = "M";
      address.Street1 = agentData.GeneralSection.Address;
      address.City = agentData.GeneralSection.City;
      address.State = agentData.GeneralSection.State;
      address.Zip = agentData.GeneralSection.Zip;

      contact.Addresses.Add(address);
      // The single mailing address also serves as both the location and billing address.
      contact.LocationAddress = address.UID;
      contact.BillingAddress = address.UID;
    }

    /// <summary>
    /// If available, adds Dayphone, Evening phone, and Fax to Customer phone numbers
    /// </summary>
    /// <param name="contact">Contact obj properties to be populated on new Customer obj</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    private void AddPhoneNumberToContact(Contact contact, LinkAgentData agentData)
    {
      // The sequence advances only when a number is added, so numbers stay contiguous from 1. For
      // example, with no day phone but an evening phone and a fax, evening gets 1 and fax gets 2.
      int seq = 1;
      if (!String.IsNullOrEmpty(agentData.GeneralSection.PhoneDay))
      {
        PhoneNumber phone = new PhoneNumber();
        phone.UID = Guid.NewGuid();
        phone.PhoneNumber1 = agentData.GeneralSection.PhoneDay;
        phone.PhoneType = "O";
        phone.SequenceNumber = seq;

        contact.PhoneNumbers.Add(phone);

        seq++;
      }
      if (!String.IsNullOrEmpty(agentData.GeneralSection.PhoneEvening))
      {
        PhoneNumber phone = new PhoneNumber();
        phone.UID = Guid.NewGuid();
        phone.PhoneNumber1 = agentData.GeneralSection.PhoneEvening;
        phone.PhoneType = "O";
        phone.SequenceNumber = seq;

        contact.PhoneNumbers.Add(phone);

        seq++;
      }
      if (!String.IsNullOrEmpty(agentData.GeneralSection.Fax))
      {
        PhoneNumber phone = new PhoneNumber();
        phone.UID = Guid.NewGuid();
        phone.PhoneNumber1 = agentData.GeneralSection.Fax;
        phone.PhoneType = "F";
        phone.SequenceNumber = seq;

        contact.PhoneNumbers.Add(phone);
      }
    }

    /// <summary>
    /// If available, adds Email address to Customer email addresses
    /// </summary>
    /// <param name="contact">Contact obj properties to be populated on new Customer obj</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    private void AddEmailToContact(Contact contact, LinkAgentData agentData)
    {
      if (!String.IsNullOrEmpty(agentData.GeneralSection.Email))
      {
        EmailAddress email = new EmailAddress();
        email.UID = Guid.NewGuid();
        email.Email = agentData.GeneralSection.Email;
        email.SequenceNumber = 1;
        email.EmailType = agentData.FormData.FormID == 7 ? "B" : "P";

        contact.EmailAddresses.Add(email);
      }
    }

    /// <summary>
    /// Creates a Task and Note for the customer, to let the appointed CSR know that the app came through L2MA
    /// </summary>
    /// <param name="customer">The newly created customer obj that the note will be assigned to</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    /// <param name="source">The raw XML data from L2MA</param>
    public void CreateNoteL2MA(Customer customer, LinkAgentData agentData, string source)
    {
      NoteHeader noteHeader = ProxyManager.ThinDataServiceProxy.NewNote(customer.UID);

      // This relies on NewNote returning a header that already holds at least one note.
      Entities.Note note = noteHeader.Notes[0];
      Entities.Task task = new Entities.Task();

      TaskResource taskResource = new TaskResource();

      noteHeader.Description = " Link To My Agent: " + agentData.FormData.FormType;
      note.Text = source;
      // The RTF is built from Text, so Text must be set first.
      note.RTF = ReturnRtfText(note.Text);
      noteHeader.Task = task;
      task.StartDate = DateTime.Today;
      // The follow-up task is due the day after the form is recorded.
      task.DueDate = DateTime.Today.AddDays(1);
      task.Priority = "N";
      task.Status = "N";
      task.PrimaryUserUID = SystemShared.SystemGlobals.User.UID;
      taskResource.UserUID = SystemShared.SystemGlobals.User.UID;
      task.TaskResources.Add(taskResource);

      ProxyManager.ThinDataServiceProxy.SaveNote(noteHeader, SystemShared.SystemGlobals.User.UID, true);
    }

    /// <summary>
    /// Creates a new contact on the supplied customer obj using info from L2MA
    /// </summary>
    /// <param name="customer">The newly created customer obj that the contact will be assigned to</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    public void CreateContactL2MA(Customer customer, LinkAgentData agentData)
    {
      // Each driver becomes a separately saved contact. An empty DriverSection adds none.
      foreach (Driver agentDriver in agentData.DriverSection)
      {
        Contact aimsDriver = ProxyManager.ThinDataServiceProxy.NewContact(customer.UID);
        aimsDriver.UID = Guid.NewGuid();
        aimsDriver.DisplayName = agentDriver.FirstName + " " + agentDriver.LastName;
        aimsDriver.Active = true;
        aimsDriver.FirstName = agentDriver.FirstName;
        aimsDriver.LastName = agentDriver.LastName;

        if (!String.IsNullOrEmpty(agentDriver.DateOfBirth))
        {
          // A date that cannot be parsed is stored as null rather than stopping the import.
          aimsDriver.DateOfBirth = ReturnDateTime(agentDriver.DateOfBirth, null);
        }
        if (!String.IsNullOrEmpty(agentDriver.SSN))
        {
          aimsDriver.SSN = agentDriver.SSN;
        }
        if (!String.IsNullOrEmpty(agentDriver.DL))
        {
          aimsDriver.LicenseNumber = agentDriver.DL;
        }
        if (!String.IsNullOrEmpty(agentDriver.DLState))
        {
          aimsDriver.LicenseState = agentDriver.DLState;
        }
        if (!String.IsNullOrEmpty(agentDriver.DLDate))
        {
          aimsDriver.LicenseExpirationDate = ReturnDateTime(agentDriver.DLDate, null);
        }
        // Only married drivers get a status; otherwise the value NewContact supplied is left as
        // is.
        if (agentDriver.Married)
        {
          aimsDriver.AL3MaritalStatus = "M";
        }
        if (!String.IsNullOrEmpty(agentDriver.RelationToDriver))
        {
          aimsDriver.RelationToPrimaryDescription = agentDriver.RelationToDriver;
        }
        // The driver and personal-driver records are created only for distant students, so other
        // contacts have no Driver here.
        if (agentDriver.DistanctStudentDriver)
        {
          aimsDriver.AssignDriver();
          aimsDriver.Driver.AssignPersonalDriver();
          aimsDriver.Driver.PersonalDriver.DistantStudent = agentDriver.DistanctStudentDriver;
        }

        ProxyManager.ThinDataServiceProxy.SaveContact(aimsDriver, SystemShared.SystemGlobals.User.UID, false);
      }
    }

    /// <summary>
    /// Creates a new Quote obj using data from L2MA
    /// </summary>
    /// <param name="customer">The newly created customer obj that the quote will be assigned to</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    /// <returns>A fully populated auto quote</returns>
    public Quote CreateAutoQuoteL2MA(Customer customer, LinkAgentData agentData)
    {
      Quote newQuote = ProxyManager.ThinDataServiceProxy.NewQuote(customer.UID);

      // Vehicles must be attached before SaveQuote so they are saved with the quote.
      CreateVehicleL2MA(customer, agentData, newQuote);

      ProxyManager.ThinDataServiceProxy.SaveQuote(newQuote, SystemShared.SystemGlobals.User.UID, false);

      return newQuote;
    }

    /// <summary>
    /// Creates a new Risk obj using data from L2MA
    /// </summary>
    /// <param name="customer">The newly created customer obj that the vehicle will be assigned to</param>
    /// <param name="agentData">The XML data object from L2MA</param>
    public void CreateVehicleL2MA(Customer customer, LinkAgentData agentData, Quote quote)
    {
      foreach (Vehicle agentVehicle in agentData.VehicleSection)
      {
        Risk newVehicle = new Risk
        {
          UID = Guid.NewGuid(),
          RiskType = "5VEH",
          Vehicle = new Entities.Risks.Vehicle
          {
            VIN = string.IsNullOrEmpty(agentVehicle.VIN) ? "None Provided" : ProcessStringWithLimitedLength(agentVehicle.VIN, 25),
            Make = string.IsNullOrEmpty(agentVehicle.Make) ? "None Provided" : ProcessStringWithLimitedLength(agentVehicle.Make, 20),
            Model = string.IsNullOrEmpty(agentVehicle.Model) ? "None Provided" : ProcessStringWithLimitedLength(agentVehicle.Model, 20),
            Year = int.TryParse(agentVehicle.Year, out int year) ? year : 0
          }
        };

        // Every vehicle goes on the first quote line. If the quote has no lines, the vehicle is
        // not added anywhere.
        QuoteLine line = quote.QuoteLines.FirstOrDefault();

        if (line != null)
        {
          line.Risks.Add(newVehicle);
        }
      }
    }

    /// <summary>
    /// Turns a string into RTF formatted text
    /// </summary>
    /// <param name="originalText">String to be converted to rich text</param>
    /// <returns>The RTF based text</returns>
    public static string ReturnRtfText(string originalText)
    {
      // The control is used only to convert plain text to RTF and is never shown.
      using (DevExpress.XtraRichEdit.RichEditControl tempEdit = new DevExpress.XtraRichEdit.RichEditControl())
      {
        tempEdit.Text = originalText;
        return tempEdit.RtfText;
      }
    }

    /// <summary>
    /// Converts a supplied object into a nullable datetime 
    /// </summary>
    /// <param name="dateTime">Current date time object to be converted</param>
    /// <returns>null if object cannot be converted or the current nullable datetime</returns>
    public static DateTime? ReturnDateTime(object dateTime, DateTime? defaultDateTime)
    {
      if (dateTime == null)
      {
        return defaultDateTime;
      }

      DateTime newDateTime;
      // TryParse uses the current culture, so the same date string can parse differently on other
      // machines. Text that fails to parse yields the default.
      return DateTime.TryParse(dateTime.ToString(), out newDateTime) ? newDateTime : defaultDateTime;
    }

    public static string ProcessStringWithLimitedLength(string stringToBeProcessed, int length)
    {
      // Null, empty or short strings are returned unchanged. Only truncated strings are trimmed,
      // so the result can be shorter than length. For example, "ABCDEFGH IJ" with length 9 becomes
      // "ABCDEFGH " and then "ABCDEFGH".
      return string.IsNullOrEmpty(stringToBeProcessed) || stringToBeProcessed.Length <= length ? stringToBeProcessed : stringToBeProcessed.Substring(0, length).Trim();
    }
  }
}
