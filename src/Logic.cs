/*
 * Turns a flat text message of "Label: value" fields grouped under "~Section" headers into a
 * LinkAgentData object, then stores it against a customer. LinkToMyAgentEntryPoint strips line
 * breaks with CleanSourceCode and passes the result to SelectForm. SelectForm reads the header
 * with GetFormData and runs the section parsers that the form number selects. The entry point then
 * asks through a custom dialog whether to create or update a customer, writes a note, and for form
 * 2 writes contact, quote and vehicle rows. Most parsers cut a value from its label to the next
 * expected label, then use the shared static _repStr to remove that text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CustomControls;
using Proxies;
using SystemShared;
using Entities;

namespace LinkToMyAgent.Classes
{
    /// <summary>
    /// Holds the message parsers, the customer-linking entry point and a few helpers that build
    /// notes, interests and description text from parsed data; every parser is static, while the
    /// entry point uses the instance's dialog fields.
    /// </summary>
    public class Logic
    {
        /// <summary>
        /// Scratch field shared by every static parser: it holds the "label + value" text just
        /// read, so the following Remove can cut exactly that text. It means something only between
        /// its assignment and the Remove right after it, and each parser overwrites it.
        /// </summary>
        private static string _repStr;
        

        /// <summary>
        /// Dialog settings for the create-or-select question: Button1 reads "Create New" and
        /// Button2 "Select Current", buttons 3 and 4 are hidden, and the message body is empty, so
        /// only the titles explain the choice. The entry point's switch depends on this
        /// button-to-meaning mapping; swapping the texts here without swapping the cases there
        /// would reverse the action.
        /// </summary>
        private readonly CustomMessageBoxProperties _messageBoxProperties = new CustomMessageBoxProperties
        {
            MessageBoxFormTitle = "Link to my Agent Action Required",
            MessageBoxTitle = "Select Current or Create New Customer",
            MessageBoxMessage = "",
            MessageBoxButton1Text = "Create New",
            MessageBoxButton2Visible = true,
            MessageBoxButton2Text = "Select Current",
            MessageBoxButton3Visible = false,
            MessageBoxButton4Visible = false,
            MessageBoxIcon = CustomMessageBox.Icon.Question,
        };

        /// <summary>
        /// The dialog instance reused by every call to LinkToMyAgentEntryPoint on this object;
        /// ShowDialog takes the properties above and returns which button closed it.
        /// </summary>
        private readonly CustomMessageBox _cmb = new CustomMessageBox();

        /// <summary>
        /// Parses the message, asks whether to create a new customer or use the selected one, then
        /// writes the note and, for auto quotes, the contact, quote and vehicles. Returns false if
        /// parsing fails, the dialog is cancelled or the user lacks a default for a new customer.
        /// </summary>
        public bool LinkToMyAgentEntryPoint(string source, Guid uid)
        {
            Customer currentCustomer;
            string message;

            // Parsing runs before the dialog, so a malformed message shows the format error from
            // SelectForm and returns without ever asking the user. SelectForm gets the cleaned
            // text, while the untouched source is kept for the note written later.
            var formSelectorResult = SelectForm(CleanSourceCode(source), source);
            if (formSelectorResult.FormData == null)
                return false;

            // One L2MAEntities instance serves every create call below, so the customer, note,
            // contact, quote and vehicle writes all go through the same object.
            var db = new L2MAEntities();

            // Button1 (Create New) builds a customer from the parsed data; Button2 (Select
            // Current) loads the customer whose uid was passed in. Any other result, such as
            // closing the dialog, ends the call with false before anything is written.
            switch (_cmb.ShowDialog(_messageBoxProperties))
            {
                case CustomMessageBox.DialogResults.Button1:
                    // The new customer is built from the parsed sections; the success text is
                    // composed only after the null check, so a refused create shows no message.
                    currentCustomer = db.CreateCustomerL2MA(formSelectorResult);
                    // Null means the user lacks a default and has been told so; nothing is written.
                    if (currentCustomer == null)
                        return false;
                    message = $"Customer: {currentCustomer.DisplayName} has been created";
                    break;
                case CustomMessageBox.DialogResults.Button2:
                    // The uid is the caller's currently selected customer; the code reads
                    // DisplayName from the returned object straight away, so it relies on the
                    // proxy returning a customer for that uid.
                    currentCustomer = Proxies.ProxyManager.ThinDataServiceProxy.GetCustomer(uid);
                    message = $"Customer: {currentCustomer.DisplayName} has been updated";
                    break;
                // Covers any dialog result other than the two visible buttons; returning here
                // means no note or other record is written.
                default:
                    return false;
            }

            // The note receives the raw source, with its tabs and line breaks intact, alongside
            // the parsed data; it is written for every form type once a customer is chosen.
            db.CreateNoteL2MA(currentCustomer, formSelectorResult, source);

            // Only form 2, the auto form whose SelectForm branch fills vehicle and driver
            // sections, gets the extra contact, quote and vehicle records.
            if (formSelectorResult.FormData.FormID == 2)
            {
                db.CreateContactL2MA(currentCustomer, formSelectorResult);
                // The quote is created before the vehicles because its return value is passed to
                // CreateVehicleL2MA; reversing these two lines would leave the vehicles without
                // that value.
                var q = db.CreateAutoQuoteL2MA(currentCustomer, formSelectorResult);
                db.CreateVehicleL2MA(currentCustomer, formSelectorResult, q);
            }

            // Shown only after every write above has returned; the text says "created" or
            // "updated" depending on which button was pressed.
            MessageBox.Show(message);
            return true;
        }

        /// <summary>
        /// Splits a message into one string per known "~" section header, in the order of the list
        /// below rather than the order in the text. Labels not present are skipped, and only the
        /// first occurrence of each label is used, so a repeated header yields a single chunk.
        /// </summary>
        public static List<string> BreakApartData(string sourceCode)
        {
            var lookingFor = new List<string>
            {
                "~General",
                "~Home",
                "~Garage",
                "~Basement",
                "~Protection Devices ",
                "~Systems",
                "~Pool",
                "~Prior Coverage",
                "~Extra",
                "~Policy",
                "~Vehicle 1",
                "~Vehicle 2",
                "~Vehicle 3",
                "~Driver 1",
                "~Driver 2",
                "~Driver 3",
                "~Accident 1",
                "~Accident 2",
                "~Accident 3",
                "~Coverage 1",
                "~Coverage 2",
                "~Coverage 3",
                "~Liability Coverage",
                "~Self",
                "~Spouse",
                "~Loss",
                "~Aircraft ",
                "~Pilot ",
                "~Lost History Pilot ",
                "~Contact",
                "~Nature of Business",
                "~Type of Insurance",
                "~ACORD Forms",
                "~Holder",
                "~Questions",
                "~Server Data",
                "~Training",
                "~User List",
                "~Carrier List"
            };

            //Break apart the file into strings
            var retVal = new List<string>();
            // Each label is searched from the start of the whole text, so chunks may overlap and
            // the order of the returned list follows this label list.
            foreach (var l in lookingFor)
            {
                if (sourceCode.IndexOf(l, StringComparison.Ordinal) == -1) continue;

                // Ordinal search, so the header must match exactly, including the trailing space
                // some labels carry, such as "~Pool" versus "~Protection Devices ".
                var startChar = sourceCode.IndexOf(l, 0, StringComparison.Ordinal);
                // Sections named here run to the end of the text instead of stopping at the next
                // "~", so anything after them, including later "~" headers, stays inside that
                // chunk. A chunk with no "~" after it runs to the end of the text too.
                var endChar = l != "~Extra" && l != "~Type of Insurance" && l != "~Policy" && l != "~Carrier List"
                    ? sourceCode.IndexOf("~", startChar + 1)
                    : sourceCode.Length;
                // Guards the normal-section branch: when no later "~" exists, IndexOf returns -1
                // and the chunk runs to the end of the text instead.
                if (endChar == -1) endChar = sourceCode.Length;

                // Example: in "~Home Year built: 1990~Garage Have: Yes", the "~Home" chunk starts
                // at 0 and ends at the "~" of "~Garage", giving "~Home Year built: 1990" after
                // trimming.
                retVal.Add(sourceCode.Substring(startChar, endChar - startChar).Trim());
            }

            return retVal;
        }

        /// <summary>
        /// Removes every tab, carriage return and line feed, then trims the ends. Because line
        /// breaks are dropped rather than replaced with spaces, "First: Ann\r\nLast: Lee" becomes
        /// "First: AnnLast: Lee", which is why the parsers end each value at the index of the next
        /// label instead of at a line end.
        /// </summary>
        public static string CleanSourceCode(string sourceCode)
        {
            var result = new StringBuilder(sourceCode.Length);
            // Filtering character by character keeps every other character, spaces included, so
            // labels such as "Form_ID: " keep their trailing space for later searches.
            foreach (var c in sourceCode.Where(z => z != '\t' && z != '\r' && z != '\n'))
            {
                result.Append(c);
            }
            sourceCode = result.ToString();
            // Trims only the ends of the joined text; spaces between fields are left for the
            // parsers' own Trim calls.
            sourceCode = sourceCode.Trim();
            return sourceCode;
        }

        /// <summary>
        /// Builds a LinkAgentData from cleaned text. It reads the header through GetFormData, the
        /// general section for forms below 20, then the sections chosen by the form number. On
        /// failure it shows a message and returns an object whose FormData is null, which the entry
        /// point treats as failure. originalCode is not read here.
        /// </summary>
        public static LinkAgentData SelectForm(string sourceCode, string originalCode)
        {
            // The message must contain "Form_ID: "; text before it, such as mail headers, is
            // ignored because the remove below starts parsing at this index.
            var formIDIndex = sourceCode.IndexOf("Form_ID: ", 0, StringComparison.Ordinal);
            LinkAgentData data = new LinkAgentData();
            // Without the Form_ID label, FormData stays unset on the returned object and no parser
            // runs; the caller's null check on FormData then stops the flow.
            if (formIDIndex == -1)
            {
                //If E-mail is not in the correct format.
                MessageBox.Show("Data is not in the Correct Format");
            }
            else
            {
                // Any exception thrown by a parser lands in the catch below. That includes
                // Substring rejecting a negative length when an end label is missing, or a number
                // or date that fails to convert. A partly filled object is still returned, but
                // with FormData null.
                try
                {

                // After this, the text starts exactly at "Form_ID: ". Each parser below gets this
                // same string and works on its own copy, since string methods return new strings,
                // so one parser's removals never affect another's input.
                sourceCode = sourceCode.Remove(0, formIDIndex).Trim();

                // FormData is read first because its FormID picks every later step.
                data.FormData = GetFormData(sourceCode);
                // Forms 20 and above are the install and newsletter forms; they have no general
                // section parsed here. Form 22 reads its own "~General" block in NewsletterSignUp.
                if (data.FormData.FormID < 20)
                {
                    data.GeneralSection = GetGeneralData(sourceCode, data.FormData.FormID);
                }

                // Each case fills only the sections its form carries; form numbers with no case,
                // such as 9, keep only FormData and, below 20, the general section. GetExtraData
                // is called last in each branch that uses it; it reads from the "~Extra" header,
                // which it expects near the end of the message.
                switch (data.FormData.FormID)
                {
                    case 1: //Home
                        data.HomeSection = GetHomeData(sourceCode);
                        data.PriorCoverageSection = GetPriorCoverage(sourceCode);
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    case 2: //Auto
                        data.VehicleSection = GetVehicleData(sourceCode);
                        data.DriverSection = GetDriverData(sourceCode);
                        data.AccidentSection = GetAccidentData(sourceCode);
                        data.PriorCoverageSection = GetPriorCoverage(sourceCode);
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    case 3: //Acord
                        data.AcordSection = GetAcordData(sourceCode);
                        data.HolderSection = GetHolderData(sourceCode);
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    case 4: //Loss
                        data.LossSection = GetLossData(sourceCode);
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    case 5: //Contact
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    case 6: //Policy
                        data.PolicySection = GetPolicyData(sourceCode);
                        break;
                    case 7: //Commercial
                        data.CommercialSection = GetCommercialData(sourceCode);
                        break;
                    case 8: //Life
                        data.LifeContact = GetLifeContacts(sourceCode);
                        data.PriorCoverageSection = GetPriorCoverage(sourceCode);
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    // Form 10 reads three lists that repeat per item: aircraft, pilots and pilot
                    // loss histories, each looping while its own header still appears.
                    case 10:
                        data.AircraftSection = GetAircraftData(sourceCode);
                        data.PilotSection = GetPilotData(sourceCode);
                        data.PilotLossSection = GetPilotLossData(sourceCode);
                        data.ExtraSection = GetExtraData(sourceCode);
                        break;
                    // Forms 20 and 21 are parsed identically: a fixed grid of user rows followed
                    // by a fixed grid of carrier rows.
                    case 20: //New Install - Users
                        data.UserSection = GetUserList(sourceCode);
                        data.CarrierSection = GetCarrierList(sourceCode);
                        break;
                    case 21: //New Install - Login
                        data.UserSection = GetUserList(sourceCode);
                        data.CarrierSection = GetCarrierList(sourceCode);
                        break;
                    // Form 22 yields a one-item user list from the general section, with
                    // Newsletter set to true.
                    case 22:
                        data.UserSection = NewsletterSignUp(sourceCode);
                        break;
                }
            }
            catch (Exception)
                {
                    //If E-mail is not in the correct format.
                    MessageBox.Show("Data is not in the Correct Format");
                    // Nulling FormData is the failure signal for the caller, which checks only
                    // this property and not the sections.
                    data.FormData = null;
                }
        }

            // On success FormData is set and the chosen sections are filled. On the missing-label
            // path FormData is never assigned, and on the exception path it is set to null.
            return data;
        }

        /// <summary>
        /// Reads the message header in fixed order: Form_ID, Form_Type, Date_Stamp, then optional
        /// Direction and Line. Each value ends at the next label's index, and the consumed text is
        /// removed after each read.
        /// </summary>
        public static FormData GetFormData(string sourceCode)
        {
            var formData = new FormData();

            // Example: for "Form_ID: 2 Form_Type: Auto Date_Stamp: ...", start is 0 + 9 = 9 and
            // end is 11, so Substring(9, 2) gives "2 ", trimmed to "2" and converted to 2. A
            // non-numeric value makes Convert.ToInt32 throw, which SelectForm catches.
            var start = sourceCode.IndexOf("Form_ID: ", 0) + "Form_ID: ".Length;
            var end = sourceCode.IndexOf("Form_Type: ", 0);
            formData.FormID = Convert.ToInt32(sourceCode.Substring(start, end - start).Trim());
            // The removal text is rebuilt from the parsed number, so "Form_ID: 2" is cut; if the
            // value carried extra spaces or leading zeros, IndexOf would not find it and Remove
            // would throw.
            _repStr = "Form_ID: " + formData.FormID;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Form_Type: ", 0) + "Form_Type: ".Length;
            end = sourceCode.IndexOf("Date_Stamp: ", 0);
            formData.FormType = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Form_Type: " + formData.FormType;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Date_Stamp: ", 0) + "Date_Stamp: ".Length;
            // Date_Stamp ends at "Direction: " when that label exists, otherwise at "Line: ", so
            // one of the two must follow the date.
            end = sourceCode.IndexOf("Direction: ") != -1
                ? sourceCode.IndexOf("Direction: ", 0)
                : sourceCode.IndexOf("Line: ", 0);
            var tmp = sourceCode.Substring(start, end - start).Trim();
            // Converted with the current culture's date rules; text it cannot read throws, and
            // SelectForm turns that into the format error.
            formData.FormDateStamp = Convert.ToDateTime(tmp);
            _repStr = "Date_Stamp: " + tmp;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // Direction is optional; when absent, FormIsCustomer keeps the FormData default.
            if (sourceCode.IndexOf("Direction: ") != -1)
            {
                start = sourceCode.IndexOf("Direction: ", 0) + "Direction: ".Length;
                end = sourceCode.IndexOf("Line: ") != -1 ? sourceCode.IndexOf("Line: ", 0) : sourceCode.IndexOf("~General", 0);
                tmp = sourceCode.Substring(start, end - start).Trim();
                // Only the exact text "Yes" sets the flag; "yes" or "YES" leave it false, unlike
                // the driver fields that upper-case before comparing.
                formData.FormIsCustomer = tmp == "Yes";
                _repStr = "Direction: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }
            // Line is optional; its value ends at the first "~", the start of the first section
            // header.
            if (sourceCode.IndexOf("Line: ") != -1)
            {
                start = sourceCode.IndexOf("Line: ", 0) + "Line: ".Length;
                // This search is done on the already shortened header text, so the first "~" is
                // normally "~General".
                end = sourceCode.IndexOf("~", 0);
                formData.FormLine = Convert.ToInt32(sourceCode.Substring(start, end - start).Trim());
            }
            else
            {
                // Zero marks a message with no Line field.
                formData.FormLine = 0;
            }

            return formData;
        }

        /// <summary>
        /// Reads name, address, contact and phone fields from the "~General" section. Labels that
        /// move between forms are handled by branching on which labels exist and on formID.
        /// Example: with "Company: " present, the names are read from a "~Contact" block and the
        /// last name ends at "Email: ".
        /// </summary>
        public static General GetGeneralData(string sourceCode, int formID)
        {
            var general = new General();

            int start, end;

            // Cuts everything up to and including "~General", so header labels such as "Form_Type:
            // " cannot be matched by the searches below.
            var start0 = sourceCode.IndexOf("~General", 0) + "~General".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            // A company label means the names sit in a "~Contact" block after the address; the
            // company value ends at "Address: ".
            if (sourceCode.IndexOf("Company: ", 0) != -1)
            {
                start = sourceCode.IndexOf("Company: ", 0) + "Company: ".Length;
                end = sourceCode.IndexOf("Address: ", 0);
                general.Company = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Company: " + general.Company;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                // The "~Contact" header is cut out so the name labels after it can be read and so
                // its "~" does not stop a later value that ends at the next "~".
                sourceCode = sourceCode.Remove(sourceCode.IndexOf("~Contact", 0), "~Contact".Length).Trim();

                start = sourceCode.IndexOf("First: ", 0) + "First: ".Length;
                end = sourceCode.IndexOf("Last: ", 0);
                general.FirstName = sourceCode.Substring(start, end - start).Trim();
                _repStr = "First: " + general.FirstName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Last: ", 0) + "Last: ".Length;
                end = sourceCode.IndexOf("Email: ", 0);
                general.LastName = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Last: " + general.LastName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }//end Check for Company
            else
            {
                start = sourceCode.IndexOf("First: ", 0) + "First: ".Length;
                end = sourceCode.IndexOf("Last: ", 0);
                general.FirstName = sourceCode.Substring(start, end - start).Trim();
                _repStr = "First: " + general.FirstName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Last: ", 0) + "Last: ".Length;
                end = sourceCode.IndexOf("Email: ", 0) < sourceCode.IndexOf("Address: ", 0)
                    ? sourceCode.IndexOf("Email: ", 0)
                    : sourceCode.IndexOf("Address: ", 0);
                general.LastName = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Last: " + general.LastName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }

            start = sourceCode.IndexOf("Address: ", 0) + "Address: ".Length;
            end = sourceCode.IndexOf("City: ", 0);
            general.Address = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Address: " + general.Address;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("City: ", 0) + "City: ".Length;
            end = sourceCode.IndexOf("State: ", 0);
            general.City = sourceCode.Substring(start, end - start).Trim();
            _repStr = "City: " + general.City;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("State: ", 0) + "State: ".Length;
            end = sourceCode.IndexOf("Zip: ", 0);
            general.State = sourceCode.Substring(start, end - start).Trim();
            _repStr = "State: " + general.State;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // The residence fields appear only on some forms; their presence decides where the zip
            // value ends.
            if (sourceCode.IndexOf("Yrs at residence: ", 0) != -1)
            {
                start = sourceCode.IndexOf("Zip: ", 0) + "Zip: ".Length;
                end = sourceCode.IndexOf("Yrs at residence: ", 0);
                general.Zip = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Zip: " + general.Zip;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Yrs at residence: ", 0) + "Yrs at residence: ".Length;
                end = sourceCode.IndexOf("Owned or Rent Residence: ", 0);
                general.YearsAtResidence = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Yrs at residence: " + general.YearsAtResidence;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Owned or Rent Residence: ", 0) + "Owned or Rent Residence: ".Length;
                // When Email has already appeared before "Owned or Rent Residence: ", the own or
                // rent value ends at "Daytime phone: "; otherwise it ends at "Email: ", which then
                // follows it.
                end = sourceCode.IndexOf("Email: ", 0) < sourceCode.IndexOf("Owned or Rent Residence: ", 0)
                    ? sourceCode.IndexOf("Daytime phone: ", 0)
                    : sourceCode.IndexOf("Email: ", 0);
                general.OwnRent = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Owned or Rent Residence: " + general.OwnRent;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }
            else if (formID == 7)
            {
                start = sourceCode.IndexOf("Zip: ", 0) + "Zip: ".Length;
                end = sourceCode.IndexOf("Phone: ", 0);
                general.Zip = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Zip: " + general.Zip;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }
            else
            {
                start = sourceCode.IndexOf("Zip: ", 0) + "Zip: ".Length;
                // Same rule as the own or rent value: if Email appears before the zip label, the
                // zip ends at "Daytime phone: ", else at "Email: ".
                end = sourceCode.IndexOf("Email: ", 0) < sourceCode.IndexOf("Zip: ", 0)
                    ? sourceCode.IndexOf("Daytime phone: ", 0)
                    : sourceCode.IndexOf("Email: ", 0);
                general.Zip = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Zip: " + general.Zip;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }

            // The email ends at "Daytime phone: " when present, otherwise at the next "~" header.
            start = sourceCode.IndexOf("Email: ", 0) + "Email: ".Length;
            end = sourceCode.IndexOf("Daytime phone: ", 0) == -1
                ? sourceCode.IndexOf("~", 0)
                : sourceCode.IndexOf("Daytime phone: ", 0);
            var email = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Email: " + email;
            general.Email = email.IndexOf("<") == -1 ? email : email.Remove(email.IndexOf("<"), email.Length - email.IndexOf("<")).Trim();
            // The removal uses the email as it appeared, before the "<" part was cut, so the text
            // actually present in the message is what is removed.
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // The phone block is optional and, when present, is read in the order Daytime,
            // Evening, FAX, Best time to call.
            if (sourceCode.IndexOf("Daytime phone: ", 0) != -1)
            {
                // The rename must happen before the searches below, which look only for the joined
                // "Eveningphone: " form.
                sourceCode = sourceCode.Replace("Evening phone: ", "Eveningphone: ");

                start = sourceCode.IndexOf("Daytime phone: ", 0) + "Daytime phone: ".Length;
                end = sourceCode.IndexOf("Eveningphone: ", 0);
                general.PhoneDay = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Daytime phone: " + general.PhoneDay;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Eveningphone: ", 0) + "Eveningphone: ".Length;
                end = sourceCode.IndexOf("FAX: ", 0);
                general.PhoneEvening = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Eveningphone: " + general.PhoneEvening;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("FAX: ", 0) + "FAX: ".Length;
                end = sourceCode.IndexOf("Best time to call: ", 0);
                general.Fax = sourceCode.Substring(start, end - start).Trim();
                _repStr = "FAX: " + general.Fax;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Best time to call: ", 0) + "Best time to call: ".Length;
                end = sourceCode.IndexOf("~", 0);
                // The last phone field ends at the next "~"; nothing is removed after it because
                // the method stops reading phone fields here.
                general.BestTimeToCall = sourceCode.Substring(start, end - start).Trim();
            }

            // Runs only for form 7 when "Phone: " remains. In the other branch, for form 7, the
            // daytime block is skipped, so this reads the commercial phone, fax and website.
            if (sourceCode.IndexOf("Phone: ", 0) != -1 && formID == 7)
            {
                // Normalises "Fax: " to "FAX: " so the fax search below matches either spelling.
                sourceCode = sourceCode.Replace("Fax: ", "FAX: ");

                start = sourceCode.IndexOf("Phone: ", 0) + "Phone: ".Length;
                end = sourceCode.IndexOf("FAX: ", 0);
                general.PhoneDay = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Phone: " + general.PhoneDay;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("FAX: ", 0) + "FAX: ".Length;
                end = sourceCode.IndexOf("Website: ", 0);
                general.Fax = sourceCode.Substring(start, end - start).Trim();
                _repStr = "FAX: " + general.Fax;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Website: ", 0) + "Website: ".Length;
                // The website ends at "~Nature of Business", the header of the commercial section
                // read by GetCommercialData.
                end = sourceCode.IndexOf("~Nature of Business", 0);
                general.Website = sourceCode.Substring(start, end - start).Trim();
            }

            return general;
        }

        /// <summary>
        /// Reads one loss report from the "~Loss" section in fixed label order: date, description,
        /// policy number and type, whether and when it was reported, and carrier name. Each value
        /// ends at the next label.
        /// </summary>
        public static Loss GetLossData(string sourceCode)
        {
            var loss = new Loss();

            var start = sourceCode.IndexOf("~Loss", 0) + "~Loss".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            start = sourceCode.IndexOf("Date: ", 0) + "Date: ".Length;
            var end = sourceCode.IndexOf("Description: ", 0);
            loss.Date = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Date: " + loss.Date;
            // Removing "Date: " plus its value means a later "Date" label, such as "Date reported
            // to carrier: ", is not mistaken for this one on a repeated search.
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Description: ", 0) + "Description: ".Length;
            end = sourceCode.IndexOf("Policy No: ", 0);
            loss.Description = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Description: " + loss.Description;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Policy No: ", 0) + "Policy No: ".Length;
            end = sourceCode.IndexOf("Policy Type: ", 0);
            loss.PolicyNumber = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Policy No: " + loss.PolicyNumber;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Policy Type: ", 0) + "Policy Type: ".Length;
            end = sourceCode.IndexOf("Reported to carrier: ", 0);
            loss.PolicyType = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Policy Type: " + loss.PolicyType;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Reported to carrier: ", 0) + "Reported to carrier: ".Length;
            end = sourceCode.IndexOf("Date reported to carrier: ", 0);
            var tmp = sourceCode.Substring(start, end - start).Trim();
            loss.ReportedToCarrier = tmp == "Yes";
            _repStr = "Reported to carrier: " + tmp;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Date reported to carrier: ", 0) + "Date reported to carrier: ".Length;
            // This label has no trailing space, so the carrier name value starts right after the
            // colon and is trimmed.
            end = sourceCode.IndexOf("Carrier Name:", 0);
            loss.DateReportedToCarrier = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Date reported to carrier: " + loss.DateReportedToCarrier;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Carrier Name:", 0) + "Carrier Name:".Length;
            end = sourceCode.IndexOf("~", 0);
            // The carrier name ends at the next "~" header, so a section must follow "~Loss"; the
            // form 4 text also carries "~Extra".
            loss.CarrierName = sourceCode.Substring(start, end - start).Trim();

            return loss;
        }

        /// <summary>
        /// Reads the optional reason and the free-text comment from "~Extra". The comment runs to
        /// the end of the whole text, so it must be the last field of the message.
        /// </summary>
        public static Extra GetExtraData(string sourceCode)
        {
            var extra = new Extra();

            int start, end;

            var start0 = sourceCode.IndexOf("~Extra", 0) + "~Extra".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            // When "Reason: " is absent, Reason keeps its default and only the comment is read.
            if (sourceCode.IndexOf("Reason: ", 0) != -1)
            {
                start = sourceCode.IndexOf("Reason: ", 0) + "Reason: ".Length;
                end = sourceCode.IndexOf("Comment:", 0);
                extra.Reason = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Reason: " + extra.Reason;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            }

            // With no "Comment:" label, IndexOf gives -1 and the start becomes 7, so the value
            // would be the text from index 7 to the end instead of an error.
            start = sourceCode.IndexOf("Comment:", 0) + "Comment:".Length;
            end = sourceCode.Length;
            extra.Comment = sourceCode.Substring(start, end - start).Trim();

            return extra;
        }

        /// <summary>
        /// Reads policy number, type, carrier and change request from "~Policy". The header is cut
        /// first so "Type: " and "Number: " match this section's labels.
        /// </summary>
        public static Policy GetPolicyData(string sourceCode)
        {
            var policy = new Policy();

            var start = sourceCode.IndexOf("~Policy", 0) + "~Policy".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            start = sourceCode.IndexOf("Number: ", 0) + "Number: ".Length;
            var end = sourceCode.IndexOf("Type: ", 0);
            policy.Number = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Number: " + policy.Number;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Type: ", 0) + "Type: ".Length;
            end = sourceCode.IndexOf("Carrier: ", 0);
            policy.Type = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Type: " + policy.Type;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Carrier: ", 0) + "Carrier: ".Length;
            end = sourceCode.IndexOf("Change:", 0);
            policy.Carrier = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Carrier: " + policy.Carrier;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // The change text runs to the end of the message, matching the "~Policy" entry that
            // BreakApartData also lets run to the end.
            start = sourceCode.IndexOf("Change:", 0) + "Change:".Length;
            end = sourceCode.Length;
            policy.Change = sourceCode.Substring(start, end - start).Trim();

            return policy;
        }

        /// <summary>
        /// Returns exactly three PriorCoverage entries, one for each numbered carrier row; empty
        /// rows still produce an entry with empty strings.
        /// </summary>
        public static List<PriorCoverage> GetPriorCoverage(string sourceCode)
        {
            var retList = new List<PriorCoverage>();

            var start = sourceCode.IndexOf("~Prior Coverage", 0) + "~Prior Coverage".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            // Rows 1 to 3 use labels "Carrier N: ", "Policy No. N: " and "Exp Date N: "; the
            // expiry date of rows 1 and 2 ends at the next row's carrier label.
            for (var lineNum = 1; lineNum < 4; lineNum++)
            {
                var priorCoverage = new PriorCoverage();

                var thisCarrierNo = string.Format("Carrier {0}: ", lineNum);
                var nextCarrierNo = string.Format("Carrier {0}: ", lineNum + 1);
                var thisPolicyNo = string.Format("Policy No. {0}: ", lineNum);
                var thisExpDate = string.Format("Exp Date {0}: ", lineNum);

          
                // "Had Prior Coverage: " is never removed, so each row re-reads it. This works
                // because earlier rows' fields have been cut: by row 2 the text reads "Had Prior
                // Coverage: YesCarrier 2: ...", so each entry gets the same "Yes".
                var start1 = sourceCode.IndexOf("Had Prior Coverage: ", 0) + "Had Prior Coverage: ".Length;
                var end1 = sourceCode.IndexOf(thisCarrierNo, 0);
                priorCoverage.HadPriorCoverage = sourceCode.Substring(start1, end1 - start1).Trim();

                start1 = sourceCode.IndexOf(thisCarrierNo, 0) + thisCarrierNo.Length;
                end1 = sourceCode.IndexOf(thisPolicyNo, 0);
                priorCoverage.Carrier = sourceCode.Substring(start1, end1 - start1).Trim();
                _repStr = thisCarrierNo + priorCoverage.Carrier;
                // Removing the carrier field is what lets the next row's "Had Prior Coverage: "
                // read stop at "Carrier 2: " with nothing in between.
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start1 = sourceCode.IndexOf(thisPolicyNo, 0) + thisPolicyNo.Length;
                end1 = sourceCode.IndexOf(thisExpDate, 0);
                priorCoverage.PolicyNumber = sourceCode.Substring(start1, end1 - start1).Trim();
                _repStr = thisPolicyNo + priorCoverage.PolicyNumber;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start1 = sourceCode.IndexOf(thisExpDate, 0) + thisExpDate.Length;
                // The third row has no following carrier label, so its expiry date ends at the
                // next "~" header.
                end1 = lineNum == 3 ? sourceCode.IndexOf("~", 0) : sourceCode.IndexOf(nextCarrierNo, 0);
                priorCoverage.ExpDate = sourceCode.Substring(start1, end1 - start1).Trim();
                _repStr = thisExpDate + priorCoverage.ExpDate;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                // Entries are added in row order, so index 0 is carrier 1.
                retList.Add(priorCoverage);
            }

            return retList;
        }

        /// <summary>
        /// Returns two LifeContact entries, first "Self" and then "Spouse", each with name, birth
        /// date, smoke, height, weight, sex and married fields read in that order.
        /// </summary>
        public static List<LifeContact> GetLifeContacts(string sourceCode)
        {
            var retList = new List<LifeContact>();

            // Line 1 reads the Self block and line 2 the Spouse block.
            for (var lineNum = 1; lineNum < 3; lineNum++)
            {
                var lifeContact = new LifeContact();

                if (lineNum == 1)
                {
                    // Cuts the text up to the end of "~Self", so the first "Name First: " found
                    // belongs to this block.
                    var start1 = sourceCode.IndexOf("~Self", 0) + "~Self".Length;
                    sourceCode = sourceCode.Remove(0, start1).Trim();

                    lifeContact.Type = "Self";
                }
                else
                {
                    // Searched after the Self fields have been cut, so it finds the Spouse header
                    // that follows them and cuts everything before its fields.
                    var start1 = sourceCode.IndexOf("~Spouse", 0) + "~Spouse".Length;
                    sourceCode = sourceCode.Remove(0, start1).Trim();

                    lifeContact.Type = "Spouse";
                }

                
                int start, end;

                start = sourceCode.IndexOf("Name First: ", 0) + "Name First: ".Length;
                end = sourceCode.IndexOf("Name Last: ", 0);
                lifeContact.FirstName = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Name First: " + lifeContact.FirstName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                // Normalises "Dob: " to "DOB: " before the last name is read, since the last name
                // ends at "DOB: ".
                sourceCode = sourceCode.Replace("Dob: ", "DOB: ");

                start = sourceCode.IndexOf("Name Last: ", 0) + "Name Last: ".Length;
                end = sourceCode.IndexOf("DOB: ", 0);
                lifeContact.LastName = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Name Last: " + lifeContact.LastName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("DOB: ", 0) + "DOB: ".Length;
                end = sourceCode.IndexOf("Smoke: ", 0);
                lifeContact.DateOfBirth = sourceCode.Substring(start, end - start).Trim();
                _repStr = "DOB: " + lifeContact.DateOfBirth;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Smoke: ", 0) + "Smoke: ".Length;
                end = sourceCode.IndexOf("Height: ", 0);
                lifeContact.Smoke = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Smoke: " + lifeContact.Smoke;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Height: ", 0) + "Height: ".Length;
                end = sourceCode.IndexOf("Weight: ", 0);
                lifeContact.Height = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Height: " + lifeContact.Height;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Weight: ", 0) + "Weight: ".Length;
                end = sourceCode.IndexOf("Sex: ", 0);
                lifeContact.Weight = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Weight: " + lifeContact.Weight;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Sex: ", 0) + "Sex: ".Length;
                end = sourceCode.IndexOf("Married: ", 0);
                lifeContact.Sex = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Sex: " + lifeContact.Sex;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start = sourceCode.IndexOf("Married: ", 0) + "Married: ".Length;
                // Married ends at the next "~", which for Self is "~Spouse"; the Spouse header is
                // then still present for the next pass.
                end = sourceCode.IndexOf("~", 0);
                lifeContact.Married = sourceCode.Substring(start, end - start).Trim();
                _repStr = "Married: " + lifeContact.Married;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(lifeContact);
            }

            return retList;
        }

        /// <summary>
        /// Reads the home and its sub-sections in fixed order: Home, Garage, Basement, Protection
        /// Devices, Systems and Pool. Several labels repeat across sections, such as "Have: ",
        /// "Size: " and "Type: ". Cutting the text up to each sub-header before reading makes the
        /// first match belong to the current section.
        /// </summary>
        public static Home GetHomeData(string sourceCode)
        {
            var home = new Home();

            // Cutting up to "~Home" also drops the general fields, so "Type: " below cannot match
            // a label before this section.
            var start = sourceCode.IndexOf("~Home", 0) + "~Home".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            start = sourceCode.IndexOf("Year built: ", 0) + "Year built: ".Length;
            var end = sourceCode.IndexOf("Square footage: ", 0);
            home.Yearbuilt = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Year built: " + home.Yearbuilt;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Square footage: ", 0) + "Square footage: ".Length;
            end = sourceCode.IndexOf("No of bedrooms: ", 0);
            home.SquareFootage = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Square footage: " + home.SquareFootage;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("No of bedrooms: ", 0) + "No of bedrooms: ".Length;
            end = sourceCode.IndexOf("No of bathrooms: ", 0);
            home.NoOfBedrooms = sourceCode.Substring(start, end - start).Trim();
            _repStr = "No of bedrooms: " + home.NoOfBedrooms;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("No of bathrooms: ", 0) + "No of bathrooms: ".Length;
            end = sourceCode.IndexOf("No of fireplaces: ", 0);
            home.NoOfBathrooms = sourceCode.Substring(start, end - start).Trim();
            _repStr = "No of bathrooms: " + home.NoOfBathrooms;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("No of fireplaces: ", 0) + "No of fireplaces: ".Length;
            end = sourceCode.IndexOf("Occupancy: ", 0);
            home.NoOfFireplaces = sourceCode.Substring(start, end - start).Trim();
            _repStr = "No of fireplaces: " + home.NoOfFireplaces;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Occupancy: ", 0) + "Occupancy: ".Length;
            end = sourceCode.IndexOf("Type: ", 0);
            home.Occupancy = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Occupancy: " + home.Occupancy;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Type: ", 0) + "Type: ".Length;
            end = sourceCode.IndexOf("Construction: ", 0);
            home.HomeType = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Type: " + home.HomeType;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Construction: ", 0) + "Construction: ".Length;
            end = sourceCode.IndexOf("~", 0);
            home.Construction = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Construction: " + home.Construction;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // Each section's last value ends at the next "~", and this cut then drops everything
            // up to the following header, so leftover text cannot leak into the next section.
            start = sourceCode.IndexOf("~Garage", 0) + "~Garage".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            // "Have: " also appears under Basement and Pool; after the cut above, the first match
            // is the garage one.
            start = sourceCode.IndexOf("Have: ", 0) + "Have: ".Length;
            end = sourceCode.IndexOf("Cars: ", 0);
            home.GarageHave = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Have: " + home.GarageHave;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Cars: ", 0) + "Cars: ".Length;
            end = sourceCode.IndexOf("Size: ", 0);
            home.Cars = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Cars: " + home.Cars;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Size: ", 0) + "Size: ".Length;
            end = sourceCode.IndexOf("~", 0);
            home.GarageSize = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Size: " + home.GarageSize;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // The garage's "Size: " was removed above, so the basement's "Size: " is now the first
            // one found.
            start = sourceCode.IndexOf("~Basement", 0) + "~Basement".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            start = sourceCode.IndexOf("Have: ", 0) + "Have: ".Length;
            end = sourceCode.IndexOf("Finished: ", 0);
            home.BasementHave = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Have: " + home.BasementHave;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Finished: ", 0) + "Finished: ".Length;
            end = sourceCode.IndexOf("Size: ", 0);
            home.Finished = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Finished: " + home.Finished;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Size: ", 0) + "Size: ".Length;
            end = sourceCode.IndexOf("~", 0);
            home.BasementSize = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Size: " + home.BasementSize;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // This header keeps its trailing space; without it the start index would be one short
            // and the value would begin with that space, which Trim would absorb.
            start = sourceCode.IndexOf("~Protection Devices ", 0) + "~Protection Devices ".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            start = sourceCode.IndexOf("Smoke: ", 0) + "Smoke: ".Length;
            end = sourceCode.IndexOf("Security: ", 0);
            home.Smoke = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Smoke: " + home.Smoke;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Security: ", 0) + "Security: ".Length;
            end = sourceCode.IndexOf("~", 0);
            home.Security = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Security: " + home.Security;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // The systems fields alternate between a value and its "Updated" twin; each value ends
            // at the twin's label, so "Electrical: " is removed before "Electrical Updated: " is
            // read.
            start = sourceCode.IndexOf("~Systems", 0) + "~Systems".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            start = sourceCode.IndexOf("Electrical: ", 0) + "Electrical: ".Length;
            end = sourceCode.IndexOf("Electrical Updated: ", 0);
            home.Electrical = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Electrical: " + home.Electrical;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Electrical Updated: ", 0) + "Electrical Updated: ".Length;
            end = sourceCode.IndexOf("Heating: ", 0);
            home.ElectricalUpdated = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Electrical Updated: " + home.ElectricalUpdated;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Heating: ", 0) + "Heating: ".Length;
            end = sourceCode.IndexOf("Heating Updated: ", 0);
            home.Heating = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Heating: " + home.Heating;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Heating Updated: ", 0) + "Heating Updated: ".Length;
            end = sourceCode.IndexOf("Plumbing Updated: ", 0);
            home.HeatingUpdated = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Heating Updated: " + home.HeatingUpdated;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Plumbing Updated: ", 0) + "Plumbing Updated: ".Length;
            end = sourceCode.IndexOf("Roof: ", 0);
            home.PlumbingUpdated = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Plumbing Updated: " + home.PlumbingUpdated;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Roof: ", 0) + "Roof: ".Length;
            end = sourceCode.IndexOf("Roof Updated: ", 0);
            home.Roof = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Roof: " + home.Roof;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Roof Updated: ", 0) + "Roof Updated: ".Length;
            end = sourceCode.IndexOf("~", 0);
            home.RoofUpdated = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Roof Updated: " + home.RoofUpdated;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // Pool is the last home sub-section; its fence value ends at the next "~", so another
            // header must follow.
            start = sourceCode.IndexOf("~Pool", 0) + "~Pool".Length;
            sourceCode = sourceCode.Remove(0, start).Trim();

            // The earlier "Have: " fields were removed, so this match belongs to the pool block.
            start = sourceCode.IndexOf("Have: ", 0) + "Have: ".Length;
            end = sourceCode.IndexOf("Type: ", 0);
            home.PoolHave = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Have: " + home.PoolHave;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Type: ", 0) + "Type: ".Length;
            end = sourceCode.IndexOf("Diving board: ", 0);
            home.PoolType = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Type: " + home.PoolType;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Diving board: ", 0) + "Diving board: ".Length;
            end = sourceCode.IndexOf("Slide: ", 0);
            home.DivingBoard = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Diving board: " + home.DivingBoard;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Slide: ", 0) + "Slide: ".Length;
            end = sourceCode.IndexOf("Pool fenced: ", 0);
            home.Slide = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Slide: " + home.Slide;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Pool fenced: ", 0) + "Pool fenced: ".Length;
            end = sourceCode.IndexOf("~", 0);
            home.PoolFenced = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Pool fenced: " + home.PoolFenced;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();



            return home;
        }

        /// <summary>
        /// Reads every "~Driver N" block into a Driver, in text order. Each pass removes the header
        /// and fields it read, so the loop ends once no "~Driver" text remains.
        /// </summary>
        public static List<Driver> GetDriverData(string sourceCode)
        {
            var retList = new List<Driver>();

            // The loop condition is what stops reading, so a "~Driver" block that throws part way
            // aborts the whole parse through SelectForm's catch.
            while (sourceCode.IndexOf("~Driver", 0) != -1)
            {
                //This is the start to break apart ~Driver Data from ~Driver 2 Data, as well as 3
                var start = sourceCode.IndexOf("~Driver", 0);
                // Cuts everything before the current header so its first-match searches stay
                // inside this driver's block.
                sourceCode = sourceCode.Remove(0, start).Trim();

                var driver = new Driver();

                int start2, end;

                start2 = sourceCode.IndexOf("~Driver", 0) + "~Driver".Length;
                end = sourceCode.IndexOf("First Name: ", 0);
                // The number between "~Driver" and "First Name: " becomes the ID; "~Driver 2First
                // Name: ..." gives 2.
                driver.ID = Convert.ToInt32(sourceCode.Substring(start2, end - start2).Trim());
                // Removing "~Driver 2" is what moves the loop forward; if the number was written
                // with leading zeros, this rebuilt text would not match.
                _repStr = "~Driver " + driver.ID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("First Name: ", 0) + "First Name: ".Length;
                end = sourceCode.IndexOf("Last Name: ", 0);
                driver.FirstName = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "First Name: " + driver.FirstName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Last Name: ", 0) + "Last Name: ".Length;
                end = sourceCode.IndexOf("DOB: ", 0);
                driver.LastName = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Last Name: " + driver.LastName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("DOB: ", 0) + "DOB: ".Length;
                end = sourceCode.IndexOf("SSN: ", 0);
                driver.DateOfBirth = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "DOB: " + driver.DateOfBirth;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("SSN: ", 0) + "SSN: ".Length;
                end = sourceCode.IndexOf("Married: ", 0);
                driver.SSN = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "SSN: " + driver.SSN;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Married: ", 0) + "Married: ".Length;
                end = sourceCode.IndexOf("Relation To Driver: ", 0);
                var tmp = sourceCode.Substring(start2, end - start2).Trim();
                // Upper-casing makes "Yes", "yes" and "YES" all true; any other text, empty
                // included, is false.
                driver.Married = tmp.ToUpper() == "YES";
                _repStr = "Married: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Relation To Driver: ", 0) + "Relation To Driver: ".Length;
                end = sourceCode.IndexOf("DL: ", 0);
                driver.RelationToDriver = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Relation To Driver: " + driver.RelationToDriver;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("DL: ", 0) + "DL: ".Length;
                end = sourceCode.IndexOf("DL State: ", 0);
                driver.DL = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "DL: " + driver.DL;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("DL State: ", 0) + "DL State: ".Length;
                // This label has two spaces after the colon and must match that exactly, here and
                // in the removal text.
                end = sourceCode.IndexOf("DL Date:  ", 0);
                driver.DLState = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "DL State: " + driver.DLState;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("DL Date:  ", 0) + "DL Date:  ".Length;
                end = sourceCode.IndexOf("Defensive Driving: ", 0);
                driver.DLDate = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "DL Date:  " + driver.DLDate;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Defensive Driving: ", 0) + "Defensive Driving: ".Length;
                end = sourceCode.IndexOf("Drivers Training: ", 0);
                tmp = sourceCode.Substring(start2, end - start2).Trim();
                driver.DefensiveDriving = tmp.ToUpper() == "YES";
                _repStr = "Defensive Driving: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Drivers Training: ", 0) + "Drivers Training: ".Length;
                end = sourceCode.IndexOf("Good Student: ", 0);
                tmp = sourceCode.Substring(start2, end - start2).Trim();
                driver.DriversTraining = tmp.ToUpper() == "YES";
                _repStr = "Drivers Training: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Good Student: ", 0) + "Good Student: ".Length;
                end = sourceCode.IndexOf("Distanct Student Driver: ", 0);
                tmp = sourceCode.Substring(start2, end - start2).Trim();
                driver.GoodStudent = tmp.ToUpper() == "YES";
                _repStr = "Good Student: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Distanct Student Driver: ", 0) + "Distanct Student Driver: ".Length;
                // The last driver field ends at the next "~", which is the next driver header or
                // the header that follows the drivers.
                end = sourceCode.IndexOf("~", 0);
                tmp = sourceCode.Substring(start2, end - start2).Trim();
                driver.DistanctStudentDriver = tmp.ToUpper() == "YES";
                _repStr = "Distanct Student Driver: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(driver);
            }

            return retList;
        }

        /// <summary>
        /// Reads every "~Vehicle N" block into a Vehicle, in text order, using the same
        /// cut-and-remove loop as the drivers; the list count equals the number of vehicle headers.
        /// </summary>
        public static List<Vehicle> GetVehicleData(string sourceCode)
        {
            var retList = new List<Vehicle>();

            // Because each pass removes "~Vehicle N", a text with three vehicle headers gives
            // three passes and then stops.
            while (sourceCode.IndexOf("~Vehicle", 0) != -1)
            {
                var start = sourceCode.IndexOf("~Vehicle", 0);
                sourceCode = sourceCode.Remove(0, start).Trim();

                var vehicle = new Vehicle();

                int start2, end;

                start2 = sourceCode.IndexOf("~Vehicle", 0) + "~Vehicle".Length;
                end = sourceCode.IndexOf("Make: ", 0);
                // Example: "~Vehicle 1Make: Ford..." gives the text between index 8 and the "Make:
                // " label, "1", so ID is 1.
                vehicle.ID = Convert.ToInt32(sourceCode.Substring(start2, end - start2).Trim());
                _repStr = "~Vehicle " + vehicle.ID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Make: ", 0) + "Make: ".Length;
                end = sourceCode.IndexOf("Model: ", 0);
                vehicle.Make = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Make: " + vehicle.Make;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Model: ", 0) + "Model: ".Length;
                end = sourceCode.IndexOf("Model Year: ", 0);
                vehicle.Model = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Model: " + vehicle.Model;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Model Year: ", 0) + "Model Year: ".Length;
                end = sourceCode.IndexOf("VIN: ", 0);
                vehicle.Year = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Model Year: " + vehicle.Year;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("VIN: ", 0) + "VIN: ".Length;
                end = sourceCode.IndexOf("Body Type: ", 0);
                vehicle.VIN = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "VIN: " + vehicle.VIN;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Body Type: ", 0) + "Body Type: ".Length;
                end = sourceCode.IndexOf("Vehicle Use: ", 0);
                vehicle.BodyType = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Body Type: " + vehicle.BodyType;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Vehicle Use: ", 0) + "Vehicle Use: ".Length;
                end = sourceCode.IndexOf("AntiTheft Device: ", 0);
                vehicle.VehicleUse = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Vehicle Use: " + vehicle.VehicleUse;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("AntiTheft Device: ", 0) + "AntiTheft Device: ".Length;
                end = sourceCode.IndexOf("~", 0);
                var tmp = sourceCode.Substring(start2, end - start2).Trim();
                // Same yes test as the driver flags; the value ends at the next "~" header.
                vehicle.AntiTheftDevice = tmp.ToUpper() == "YES";
                _repStr = "AntiTheft Device: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(vehicle);
            }

            return retList;
        }

        /// <summary>
        /// Reads every "~Accident N" block into an Accident with a driver number, date,
        /// description, injury flag and loss text.
        /// </summary>
        public static List<Accident> GetAccidentData(string sourceCode)
        {
            var retList = new List<Accident>();

            // The header includes a trailing space, so the number follows it directly.
            while (sourceCode.IndexOf("~Accident ", 0) != -1)
            {
                var start = sourceCode.IndexOf("~Accident ", 0);
                sourceCode = sourceCode.Remove(0, start).Trim();

                var accident = new Accident();

                int start2, end;

                start2 = sourceCode.IndexOf("~Accident ", 0) + "~Accident ".Length;
                end = sourceCode.IndexOf("Driver No.: ", 0);
                accident.ID = Convert.ToInt32(sourceCode.Substring(start2, end - start2).Trim());
                _repStr = "~Accident " + accident.ID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Driver No.: ", 0) + "Driver No.: ".Length;
                end = sourceCode.IndexOf("Date: ", 0);
                // The driver number is kept as text and is not checked against the parsed drivers.
                accident.DriverID = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Driver No.: " + accident.DriverID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Date: ", 0) + "Date: ".Length;
                end = sourceCode.IndexOf("Description: ", 0);
                accident.Date = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Date: " + accident.Date;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Description: ", 0) + "Description: ".Length;
                end = sourceCode.IndexOf("Injury: ", 0);
                accident.Description = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Description: " + accident.Description;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Injury: ", 0) + "Injury: ".Length;
                end = sourceCode.IndexOf("Loss: ", 0);
                var tmp = sourceCode.Substring(start2, end - start2).Trim();
                // Only a case-insensitive "yes" sets the flag.
                accident.Injury = tmp.ToUpper() == "YES";
                _repStr = "Injury: " + tmp;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Loss: ", 0) + "Loss: ".Length;
                end = sourceCode.IndexOf("~", 0);
                accident.Loss = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Loss: " + accident.Loss;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(accident);
            }

            return retList;
        }

        /// <summary>
        /// Reads every "~Aircraft N" block into an Aircraft, with fields in fixed label order; all
        /// values other than ID are kept as text.
        /// </summary>
        public static List<Aircraft> GetAircraftData(string sourceCode)
        {
            var retList = new List<Aircraft>();

            // The search includes the trailing space, so "~Aircraft " does not match any other
            // header.
            while (sourceCode.IndexOf("~Aircraft ", 0) != -1)
            {
                var aircraft = new Aircraft();
                var start = sourceCode.IndexOf("~Aircraft ", 0);
                sourceCode = sourceCode.Remove(0, start).Trim();


                int start2, end;

                start2 = sourceCode.IndexOf("~Aircraft ", 0) + "~Aircraft ".Length;
                end = sourceCode.IndexOf("Applicant: ", 0);
                // The ID is converted from the text between the header and "Applicant: "; a
                // non-numeric value throws and fails the whole parse.
                aircraft.ID = Convert.ToInt32(sourceCode.Substring(start2, end - start2).Trim());
                _repStr = "~Aircraft " + aircraft.ID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Applicant: ", 0) + "Applicant: ".Length;
                end = sourceCode.IndexOf("Applicant Other: ", 0);
                aircraft.Applicant = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Applicant: " + aircraft.Applicant;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Applicant Other: ", 0) + "Applicant Other: ".Length;
                end = sourceCode.IndexOf("FAA No.: ", 0);
                aircraft.ApplicantOther = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Applicant Other: " + aircraft.ApplicantOther;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("FAA No.: ", 0) + "FAA No.: ".Length;
                end = sourceCode.IndexOf("Model: ", 0);
                aircraft.FAANo = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "FAA No.: " + aircraft.FAANo;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Model: ", 0) + "Model: ".Length;
                end = sourceCode.IndexOf("Year: ", 0);
                aircraft.Model = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Model: " + aircraft.Model;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Year: ", 0) + "Year: ".Length;
                end = sourceCode.IndexOf("Total Seats: ", 0);
                aircraft.Year = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Year: " + aircraft.Year;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Total Seats: ", 0) + "Total Seats: ".Length;
                end = sourceCode.IndexOf("Value: ", 0);
                aircraft.TotalSeats = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Total Seats: " + aircraft.TotalSeats;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Value: ", 0) + "Value: ".Length;
                end = sourceCode.IndexOf("Last Annual Inspection: ", 0);
                aircraft.Value = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Value: " + aircraft.Value;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Last Annual Inspection: ", 0) + "Last Annual Inspection: ".Length;
                end = sourceCode.IndexOf("Total Engine Time Since Overhaul: ", 0);
                aircraft.LastAnnualInspection = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Last Annual Inspection: " + aircraft.LastAnnualInspection;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Total Engine Time Since Overhaul: ", 0) +
                         "Total Engine Time Since Overhaul: ".Length;
                end = sourceCode.IndexOf("Aircraft is Based At: ", 0);
                aircraft.TotalEngineTimeSinceOverhaul = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Total Engine Time Since Overhaul: " + aircraft.TotalEngineTimeSinceOverhaul;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Aircraft is Based At: ", 0) + "Aircraft is Based At: ".Length;
                end = sourceCode.IndexOf("Aircraft Storage: ", 0);
                aircraft.AircraftIsBasedAt = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Aircraft is Based At: " + aircraft.AircraftIsBasedAt;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Aircraft Storage: ", 0) + "Aircraft Storage: ".Length;
                end = sourceCode.IndexOf("IFR Approved GPS: ", 0);
                aircraft.AircraftStorage = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Aircraft Storage: " + aircraft.AircraftStorage;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("IFR Approved GPS: ", 0) + "IFR Approved GPS: ".Length;
                end = sourceCode.IndexOf("Autopilot With Altitude Hold: ", 0);
                aircraft.IFRApprovedGPS = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "IFR Approved GPS: " + aircraft.IFRApprovedGPS;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Autopilot With Altitude Hold: ", 0) +
                         "Autopilot With Altitude Hold: ".Length;
                end = sourceCode.IndexOf("Panel Mounted Moving Map Display: ", 0);
                aircraft.AutopilotWithAltitudeHold = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Autopilot With Altitude Hold: " + aircraft.AutopilotWithAltitudeHold;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Panel Mounted Moving Map Display: ", 0) +
                         "Panel Mounted Moving Map Display: ".Length;
                end = sourceCode.IndexOf("Weather Avoidance: ", 0);
                aircraft.PanelMountedMovingMapDisplay = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Panel Mounted Moving Map Display: " + aircraft.PanelMountedMovingMapDisplay;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Weather Avoidance: ", 0) + "Weather Avoidance: ".Length;
                end = sourceCode.IndexOf("Traffic Avoidance: ", 0);
                aircraft.WeatherAvoidance = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Weather Avoidance: " + aircraft.WeatherAvoidance;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Traffic Avoidance: ", 0) + "Traffic Avoidance: ".Length;
                end = sourceCode.IndexOf("Inflatable Restraints: ", 0);
                aircraft.TrafficAvoidance = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Traffic Avoidance: " + aircraft.TrafficAvoidance;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Inflatable Restraints: ", 0) + "Inflatable Restraints: ".Length;
                end = sourceCode.IndexOf("~", 0);
                // The final aircraft field ends at the next "~", the next aircraft header or the
                // section that follows.
                aircraft.InflatableRestraints = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Inflatable Restraints: " + aircraft.InflatableRestraints;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(aircraft);
            }

            return retList;
        }

        /// <summary>
        /// Reads every "~Pilot N" block into a Pilot; ratings, times and dates are stored as the
        /// text given.
        /// </summary>
        public static List<Pilot> GetPilotData(string sourceCode)
        {
            var retList = new List<Pilot>();

            // "~Lost History Pilot " headers do not match this search, because their "Pilot " is
            // not directly preceded by "~", so loss-history blocks are left to GetPilotLossData.
            while (sourceCode.IndexOf("~Pilot ", 0) != -1)
            {
                var start = sourceCode.IndexOf("~Pilot ", 0);
                sourceCode = sourceCode.Remove(0, start).Trim();

                var pilot = new Pilot();

                int start2, end;

                start2 = sourceCode.IndexOf("~Pilot ", 0) + "~Pilot ".Length;
                // The pilot name ends at "DOB: "; "Name: " is searched only after the header cut,
                // so it matches this pilot's label.
                end = sourceCode.IndexOf("Name: ", 0);
                pilot.ID = Convert.ToInt32(sourceCode.Substring(start2, end - start2).Trim());
                _repStr = "~Pilot " + pilot.ID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Name: ", 0) + "Name: ".Length;
                end = sourceCode.IndexOf("DOB: ", 0);
                pilot.Name = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Name: " + pilot.Name;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("DOB: ", 0) + "DOB: ".Length;
                end = sourceCode.IndexOf("Student: ", 0);
                pilot.DOB = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "DOB: " + pilot.DOB;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Student: ", 0) + "Student: ".Length;
                end = sourceCode.IndexOf("Recreational: ", 0);
                pilot.Student = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Student: " + pilot.Student;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Recreational: ", 0) + "Recreational: ".Length;
                end = sourceCode.IndexOf("Light Sport: ", 0);
                pilot.Recreational = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Recreational: " + pilot.Recreational;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Light Sport: ", 0) + "Light Sport: ".Length;
                end = sourceCode.IndexOf("Private: ", 0);
                pilot.LightSport = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Light Sport: " + pilot.LightSport;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Private: ", 0) + "Private: ".Length;
                end = sourceCode.IndexOf("Commercial: ", 0);
                pilot.Private = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Private: " + pilot.Private;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Commercial: ", 0) + "Commercial: ".Length;
                end = sourceCode.IndexOf("ATP: ", 0);
                pilot.Commercial = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Commercial: " + pilot.Commercial;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("ATP: ", 0) + "ATP: ".Length;
                end = sourceCode.IndexOf("Instrument: ", 0);
                pilot.ATP = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "ATP: " + pilot.ATP;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Instrument: ", 0) + "Instrument: ".Length;
                end = sourceCode.IndexOf("ASEL: ", 0);
                pilot.Instrument = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Instrument: " + pilot.Instrument;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("ASEL: ", 0) + "ASEL: ".Length;
                end = sourceCode.IndexOf("AMEL: ", 0);
                pilot.ASEL = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "ASEL: " + pilot.ASEL;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("AMEL: ", 0) + "AMEL: ".Length;
                end = sourceCode.IndexOf("Last BFR: ", 0);
                pilot.AMEL = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "AMEL: " + pilot.AMEL;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Last BFR: ", 0) + "Last BFR: ".Length;
                end = sourceCode.IndexOf("Last Med: ", 0);
                pilot.LastBFR = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Last BFR: " + pilot.LastBFR;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Last Med: ", 0) + "Last Med: ".Length;
                end = sourceCode.IndexOf("Total Time: ", 0);
                pilot.LastMed = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Last Med: " + pilot.LastMed;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Total Time: ", 0) + "Total Time: ".Length;
                end = sourceCode.IndexOf("Retractable Gear: ", 0);
                pilot.TotalTime = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Total Time: " + pilot.TotalTime;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Retractable Gear: ", 0) + "Retractable Gear: ".Length;
                end = sourceCode.IndexOf("Tailwheel: ", 0);
                pilot.RetractableGear = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Retractable Gear: " + pilot.RetractableGear;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Tailwheel: ", 0) + "Tailwheel: ".Length;
                end = sourceCode.IndexOf("Multi Engine: ", 0);
                pilot.Tailwheel = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Tailwheel: " + pilot.Tailwheel;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Multi Engine: ", 0) + "Multi Engine: ".Length;
                end = sourceCode.IndexOf("Make and Model: ", 0);
                pilot.MultiEngine = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Multi Engine: " + pilot.MultiEngine;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Make and Model: ", 0) + "Make and Model: ".Length;
                end = sourceCode.IndexOf("Last Months: ", 0);
                pilot.MakeModel = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Make and Model: " + pilot.MakeModel;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Last Months: ", 0) + "Last Months: ".Length;
                end = sourceCode.IndexOf("Last FAA Wings: ", 0);
                pilot.LastMonths = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Last Months: " + pilot.LastMonths;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Last FAA Wings: ", 0) + "Last FAA Wings: ".Length;
                end = sourceCode.IndexOf("Schools: ", 0);
                pilot.LastFAAWings = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Last FAA Wings: " + pilot.LastFAAWings;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Schools: ", 0) + "Schools: ".Length;
                end = sourceCode.IndexOf("~", 0);
                pilot.Schools = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Schools: " + pilot.Schools;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(pilot);
            }

            return retList;
        }

        /// <summary>
        /// Reads every "~Lost History Pilot N" block into a PilotLoss, with fields from carrier
        /// through occurrence in fixed order.
        /// </summary>
        public static List<PilotLoss> GetPilotLossData(string sourceCode)
        {
            var retList = new List<PilotLoss>();

            while (sourceCode.IndexOf("~Lost History Pilot ", 0) != -1)
            {
                var start = sourceCode.IndexOf("~Lost History Pilot ", 0);
                sourceCode = sourceCode.Remove(0, start).Trim();

                var pilotLoss = new PilotLoss();

                int start2, end;

                start2 = sourceCode.IndexOf("~Lost History Pilot ", 0) + "~Lost History Pilot ".Length;
                end = sourceCode.IndexOf("Carrier: ", 0);
                pilotLoss.ID = Convert.ToInt32(sourceCode.Substring(start2, end - start2).Trim());
                _repStr = "~Lost History Pilot " + pilotLoss.ID;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Carrier: ", 0) + "Carrier: ".Length;
                end = sourceCode.IndexOf("Policy Type: ", 0);
                pilotLoss.CarrierName = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Carrier: " + pilotLoss.CarrierName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Policy Type: ", 0) + "Policy Type: ".Length;
                end = sourceCode.IndexOf("Loss Date: ", 0);
                pilotLoss.PolicyType = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Policy Type: " + pilotLoss.PolicyType;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Loss Date: ", 0) + "Loss Date: ".Length;
                end = sourceCode.IndexOf("Status: ", 0);
                pilotLoss.Date = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Loss Date: " + pilotLoss.Date;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Status: ", 0) + "Status: ".Length;
                end = sourceCode.IndexOf("Policy No: ", 0);
                pilotLoss.Status = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Status: " + pilotLoss.Status;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Policy No: ", 0) + "Policy No: ".Length;
                // "Loss Date: " was removed earlier in this pass, so "Loss: " now finds the loss
                // amount label and not the date label's text.
                end = sourceCode.IndexOf("Loss: ", 0);
                pilotLoss.PolicyNumber = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Policy No: " + pilotLoss.PolicyNumber;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Loss: ", 0) + "Loss: ".Length;
                end = sourceCode.IndexOf("Reported Date: ", 0);
                pilotLoss.Loss = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Loss: " + pilotLoss.Loss;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Reported Date: ", 0) + "Reported Date: ".Length;
                end = sourceCode.IndexOf("Paid Amount: ", 0);
                pilotLoss.ReportedDate = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Reported Date: " + pilotLoss.ReportedDate;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Paid Amount: ", 0) + "Paid Amount: ".Length;
                end = sourceCode.IndexOf("Occurrence: ", 0);
                pilotLoss.PaidAmount = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Paid Amount: " + pilotLoss.PaidAmount;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                start2 = sourceCode.IndexOf("Occurrence: ", 0) + "Occurrence: ".Length;
                end = sourceCode.IndexOf("~", 0);
                pilotLoss.Occurrence = sourceCode.Substring(start2, end - start2).Trim();
                _repStr = "Occurrence: " + pilotLoss.Occurrence;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

                retList.Add(pilotLoss);
            }

            return retList;
        }

        /// <summary>
        /// Reads the "~Nature of Business" fields and then the "~Type of Insurance" fields into one
        /// Commercial object. Both blocks contain "Other: " and "Other Value: ", so order and
        /// removal decide which is read.
        /// </summary>
        public static Commercial GetCommercialData(string sourceCode)
        {
            var commercial = new Commercial();

            int start;
            int end;

            // Cutting to this header skips the general section, whose "Phone: " and "Website: "
            // fields come before it.
            var start0 = sourceCode.IndexOf("~Nature of Business", 0) + "~Nature of Business".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            start = sourceCode.IndexOf("Type: ", 0) + "Type: ".Length;
            end = sourceCode.IndexOf("Year Started: ", 0);
            commercial.Type = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Type: " + commercial.Type;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Year Started: ", 0) + "Year Started: ".Length;
            end = sourceCode.IndexOf("Full Time: ", 0);
            commercial.YearStarted = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Year Started: " + commercial.YearStarted;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Full Time: ", 0) + "Full Time: ".Length;
            end = sourceCode.IndexOf("Part Time: ", 0);
            commercial.FullTime = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Full Time: " + commercial.FullTime;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Part Time: ", 0) + "Part Time: ".Length;
            end = sourceCode.IndexOf("Apartments: ", 0);
            commercial.PartTime = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Part Time: " + commercial.PartTime;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Apartments: ", 0) + "Apartments: ".Length;
            end = sourceCode.IndexOf("Condominiums: ", 0);
            commercial.Apartments = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Apartments: " + commercial.Apartments;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Condominiums: ", 0) + "Condominiums: ".Length;
            end = sourceCode.IndexOf("Contractor: ", 0);
            commercial.Condominiums = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Condominiums: " + commercial.Condominiums;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Contractor: ", 0) + "Contractor: ".Length;
            end = sourceCode.IndexOf("Office: ", 0);
            commercial.Contractor = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Contractor: " + commercial.Contractor;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Office: ", 0) + "Office: ".Length;
            end = sourceCode.IndexOf("Restaurant: ", 0);
            commercial.Office = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Office: " + commercial.Office;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Restaurant: ", 0) + "Restaurant: ".Length;
            end = sourceCode.IndexOf("Retail: ", 0);
            commercial.Restaurant = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Restaurant: " + commercial.Restaurant;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Retail: ", 0) + "Retail: ".Length;
            end = sourceCode.IndexOf("Service: ", 0);
            commercial.Retail = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Retail: " + commercial.Retail;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Service: ", 0) + "Service: ".Length;
            end = sourceCode.IndexOf("Wholesale: ", 0);
            commercial.Service = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Service: " + commercial.Service;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Wholesale: ", 0) + "Wholesale: ".Length;
            end = sourceCode.IndexOf("Other: ", 0);
            commercial.Wholesale = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Wholesale: " + commercial.Wholesale;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // This is the first "Other: "; it and "Other Value: " are removed here, so the later
            // reads in the insurance block find the second pair.
            start = sourceCode.IndexOf("Other: ", 0) + "Other: ".Length;
            end = sourceCode.IndexOf("Other Value: ", 0);
            commercial.Other = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Other: " + commercial.Other;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Other Value: ", 0) + "Other Value: ".Length;
            end = sourceCode.IndexOf("Operations: ", 0);
            commercial.OtherValue = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Other Value: " + commercial.OtherValue;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Operations: ", 0) + "Operations: ".Length;
            end = sourceCode.IndexOf("~", 0);
            commercial.Operations = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Operations: " + commercial.Operations;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // Cuts through the "~Type of Insurance" header so the insurance-type labels below are
            // searched only in their own block.
            start0 = sourceCode.IndexOf("~Type of Insurance", 0) + "~Type of Insurance".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            start = sourceCode.IndexOf("Bond: ", 0) + "Bond: ".Length;
            end = sourceCode.IndexOf("Agricultural: ", 0);
            commercial.Bond = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Bond: " + commercial.Bond;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Agricultural: ", 0) + "Agricultural: ".Length;
            end = sourceCode.IndexOf("Auto: ", 0);
            commercial.Agricultural = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Agricultural: " + commercial.Agricultural;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Auto: ", 0) + "Auto: ".Length;
            end = sourceCode.IndexOf("Property: ", 0);
            commercial.Auto = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Auto: " + commercial.Auto;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Property: ", 0) + "Property: ".Length;
            end = sourceCode.IndexOf("Umbrella: ", 0);
            commercial.Property = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Property: " + commercial.Property;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Umbrella: ", 0) + "Umbrella: ".Length;
            end = sourceCode.IndexOf("Directors & Officers: ", 0);
            commercial.Umbrella = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Umbrella: " + commercial.Umbrella;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Directors & Officers: ", 0) + "Directors & Officers: ".Length;
            end = sourceCode.IndexOf("Disability: ", 0);
            commercial.DirectorsOfficers = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Directors & Officers: " + commercial.DirectorsOfficers;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Disability: ", 0) + "Disability: ".Length;
            end = sourceCode.IndexOf("Commercial General Liability: ", 0);
            commercial.Disability = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Disability: " + commercial.Disability;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Commercial General Liability: ", 0) + "Commercial General Liability: ".Length;
            end = sourceCode.IndexOf("Group Health: ", 0);
            commercial.CommercialGeneralLiability = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Commercial General Liability: " + commercial.CommercialGeneralLiability;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Group Health: ", 0) + "Group Health: ".Length;
            end = sourceCode.IndexOf("Group Life: ", 0);
            commercial.GroupHealth = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Group Health: " + commercial.GroupHealth;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Group Life: ", 0) + "Group Life: ".Length;
            end = sourceCode.IndexOf("Professional Liability: ", 0);
            commercial.GroupLife = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Group Life: " + commercial.GroupLife;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Professional Liability: ", 0) + "Professional Liability: ".Length;
            end = sourceCode.IndexOf("Special Events: ", 0);
            commercial.ProfessionalLiability = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Professional Liability: " + commercial.ProfessionalLiability;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Special Events: ", 0) + "Special Events: ".Length;
            end = sourceCode.IndexOf("Workers Compensation: ", 0);
            commercial.SpecialEvents = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Special Events: " + commercial.SpecialEvents;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Workers Compensation: ", 0) + "Workers Compensation: ".Length;
            end = sourceCode.IndexOf("Other: ", 0);
            commercial.WorkersCompensation = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Workers Compensation: " + commercial.WorkersCompensation;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // Matches the second "Other: " because the first was removed with its value; without
            // that removal this would read the nature-of-business value again.
            start = sourceCode.IndexOf("Other: ", 0) + "Other: ".Length;
            end = sourceCode.IndexOf("Other Value: ", 0);
            commercial.TypeOther = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Other: " + commercial.TypeOther;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Other Value: ", 0) + "Other Value: ".Length;
            end = sourceCode.IndexOf("Comment:", 0);
            commercial.TypeOtherValue = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Other Value: " + commercial.TypeOtherValue;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            // The comment runs to the end of the text, so it must close the message.
            start = sourceCode.IndexOf("Comment:", 0) + "Comment:".Length;
            end = sourceCode.Length;
            commercial.Comment = sourceCode.Substring(start, end - start).Trim();

            return commercial;
        }

        /// <summary>
        /// Reads the "~ACORD Forms" block, whose labels are form numbers followed by ": ", in the
        /// fixed order 75, 25, 26, 24, 28, 27; each value ends at the next number's label.
        /// </summary>
        public static Acord GetAcordData(string sourceCode)
        {
            var acord = new Acord();

            int start, end;

            var start0 = sourceCode.IndexOf("~ACORD Forms", 0) + "~ACORD Forms".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            // The number labels are short, so each is searched only after the header cut and after
            // earlier fields are removed, to keep the first match in this block.
            start = sourceCode.IndexOf("75: ", 0) + "75: ".Length;
            end = sourceCode.IndexOf("25: ", 0);
            acord.Form75 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "75: " + acord.Form75;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("25: ", 0) + "25: ".Length;
            end = sourceCode.IndexOf("26: ", 0);
            acord.Form25 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "25: " + acord.Form25;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("26: ", 0) + "26: ".Length;
            end = sourceCode.IndexOf("24: ", 0);
            acord.Form26 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "26: " + acord.Form26;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("24: ", 0) + "24: ".Length;
            end = sourceCode.IndexOf("28: ", 0);
            acord.Form24 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "24: " + acord.Form24;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("28: ", 0) + "28: ".Length;
            end = sourceCode.IndexOf("27: ", 0);
            acord.Form28 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "28: " + acord.Form28;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("27: ", 0) + "27: ".Length;
            // The last form value ends at the next "~" header.
            end = sourceCode.IndexOf("~", 0);
            acord.Form27 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "27: " + acord.Form27;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            return acord;
        }

        /// <summary>
        /// Reads the "~Holder" block: two name lines, two address lines, city, state, zip, email,
        /// phone and fax, each ending at the next label.
        /// </summary>
        public static Holder GetHolderData(string sourceCode)
        {
            var holder = new Holder();

            int start, end;

            var start0 = sourceCode.IndexOf("~Holder", 0) + "~Holder".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            start = sourceCode.IndexOf("Name1: ", 0) + "Name1: ".Length;
            end = sourceCode.IndexOf("Name2: ", 0);
            holder.Name1 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Name1: " + holder.Name1;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Name2: ", 0) + "Name2: ".Length;
            end = sourceCode.IndexOf("Address1: ", 0);
            holder.Name2 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Name2: " + holder.Name2;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Address1: ", 0) + "Address1: ".Length;
            end = sourceCode.IndexOf("Address2: ", 0);
            holder.Address1 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Address1: " + holder.Address1;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Address2: ", 0) + "Address2: ".Length;
            end = sourceCode.IndexOf("City: ", 0);
            holder.Address2 = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Address2: " + holder.Address2;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("City: ", 0) + "City: ".Length;
            end = sourceCode.IndexOf("State: ", 0);
            holder.City = sourceCode.Substring(start, end - start).Trim();
            _repStr = "City: " + holder.City;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("State: ", 0) + "State: ".Length;
            end = sourceCode.IndexOf("Zip: ", 0);
            holder.State = sourceCode.Substring(start, end - start).Trim();
            _repStr = "State: " + holder.State;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Zip: ", 0) + "Zip: ".Length;
            end = sourceCode.IndexOf("Email: ", 0);
            holder.Zip = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Zip: " + holder.Zip;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Email: ", 0) + "Email: ".Length;
            end = sourceCode.IndexOf("Phone: ", 0);
            var email = sourceCode.Substring(start, end - start).Trim();
            // As in the general section, anything from "<" on is dropped from the stored email,
            // while the removal below uses the text as found.
            holder.Email =  email.IndexOf("<") == -1 ? email : email.Remove(email.IndexOf("<"), email.Length - email.IndexOf("<")).Trim();
            _repStr = "Email: " + email;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Phone: ", 0) + "Phone: ".Length;
            end = sourceCode.IndexOf("Fax: ", 0);
            holder.Phone = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Phone: " + holder.Phone;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("Fax: ", 0) + "Fax: ".Length;
            end = sourceCode.IndexOf("~", 0);
            // The fax value ends at the next "~", which must follow the holder block.
            holder.Fax = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Fax: " + holder.Fax;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            return holder;
        }

        /// <summary>
        /// Reads up to 15 user rows from "~User List". Each row has labels numbered by row, such as
        /// "First3: " and "Last3: ". Rows whose first name, last name, email and title are all
        /// empty are skipped, so the result can hold 0 to 15 users.
        /// </summary>
        public static List<ImportUser> GetUserList(string sourceCode)
        {
            var retList = new List<ImportUser>();

            // The search starts at index 1, so a header at the very first character of the text
            // would not be found.
            var start0 = sourceCode.IndexOf("~User List", 1) + "~User List".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            // Rows 1 to 15 are read. Each value ends at the next label of the same row, and
            // Newsletter ends at the next row's first-name label.
            for (var lineNum = 1; lineNum < 16; lineNum++)
            {
                var thisFirstName = string.Format("First{0}: ", lineNum);
                var nextFirstName = string.Format("First{0}: ", lineNum + 1);
                var thisLastName = string.Format("Last{0}: ", lineNum);
                var thisEmail = string.Format("Email{0}: ", lineNum);
                var thisTitle = string.Format("Title{0}: ", lineNum);
                var thisNewsletter = string.Format("News{0}: ", lineNum);

                string tmp;

                // Each row uses local removal text in tmp instead of the shared _repStr.
                var start = sourceCode.IndexOf(thisFirstName, 0) + thisFirstName.Length;
                var end = sourceCode.IndexOf(thisLastName, 0);
                var firstName = sourceCode.Substring(start, end - start).Trim();
                tmp = thisFirstName + firstName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                end = sourceCode.IndexOf(thisLastName, 0) + thisLastName.Length;
                var end1 = sourceCode.IndexOf(thisEmail, 0);
                var lastName = sourceCode.Substring(end, end1 - end).Trim();
                tmp = thisLastName + lastName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                end1 = sourceCode.IndexOf(thisEmail, 0) + thisEmail.Length;
                var end2 = sourceCode.IndexOf(thisTitle, 0);
                var email = sourceCode.Substring(end1, end2 - end1).Trim();
                tmp = thisEmail + email;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                // Trailing "<...>" parts are dropped after the removal, so the removal still
                // matches the original text.
                if (email.IndexOf('<') != -1)
                {
                    email = email.Remove(email.IndexOf('<', 0), email.Length - email.IndexOf('<')).Trim();
                }

                end2 = sourceCode.IndexOf(thisTitle, 0) + thisTitle.Length;
                var end4 = sourceCode.IndexOf(thisNewsletter, 0);
                var title = sourceCode.Substring(end2, end4 - end2).Trim();
                tmp = thisTitle + title;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                end4 = sourceCode.IndexOf(thisNewsletter, 0) + thisNewsletter.Length;
                // Row 15's newsletter value ends at "~Carrier List"; earlier rows end at the next
                // row's first-name label.
                end = lineNum == 15 ? sourceCode.IndexOf("~Carrier List", 0) : sourceCode.IndexOf(nextFirstName, 0);

                var newsletter = sourceCode.Substring(end4, end - end4).Trim();
                tmp = thisNewsletter + newsletter;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();
                // Only the exact text "Yes" counts as a newsletter opt-in.
                var nl = newsletter == "Yes";

                // The newsletter value alone does not keep a row; at least one of the four text
                // fields must be non-empty.
                if (!string.IsNullOrEmpty(firstName) || !string.IsNullOrEmpty(lastName) ||
                    !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(title))
                {
                    // Names are lower-cased before title-casing because ToTitleCase leaves
                    // all-upper-case words unchanged: "ann LEE" would stay "Ann LEE", whereas
                    // lower-casing first gives "Ann Lee".
                    retList.Add(new ImportUser
                    {
                        FirstName = ReturnProperCase(firstName.ToLower()),
                        LastName = ReturnProperCase(lastName.ToLower()),
                        Email = email.ToLower(),
                        Title = title,
                        Newsletter = nl
                    });
                }
            }

            return retList;
        }

        /// <summary>
        /// Reads up to 20 carrier rows from "~Carrier List", each with carrier name, rep name,
        /// phone and email labels numbered by row. Rows whose four values are all empty are
        /// skipped.
        /// </summary>
        public static List<ImportCarrier> GetCarrierList(string sourceCode)
        {
            var retList = new List<ImportCarrier>();

            //Remove ~Carrier List Header
            var start0 = sourceCode.IndexOf("~Carrier List", 1) + "~Carrier List".Length;
            // Cuts through the header, searched from index 1 as in the user list, so the numbered
            // carrier labels below are matched after it.
            sourceCode = sourceCode.Remove(0, start0).Trim();

            // Carrier rows 1 to 20 are read. Each rep email ends at the next row's carrier label.
            for (var lineNum = 1; lineNum < 21; lineNum++)
            {
                var carrier = string.Format("Carrier{0}: ", lineNum);
                var nextCarrier = string.Format("Carrier{0}: ", lineNum + 1);
                var name = string.Format("Rep Name{0}: ", lineNum);
                var phone = string.Format("Rep Phone{0}: ", lineNum);
                var email = string.Format("Rep Email{0}: ", lineNum);
               
                string tmp;

                var start = sourceCode.IndexOf(carrier, 0) + carrier.Length;
                var end = sourceCode.IndexOf(name, 0);
                var carrierName = sourceCode.Substring(start, end - start).Trim();
                tmp = carrier + carrierName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                end = sourceCode.IndexOf(name, 0) + name.Length;
                var end1 = sourceCode.IndexOf(phone, 0);
                var repName = sourceCode.Substring(end, end1 - end).Trim();
                tmp = name + repName;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                end1 = sourceCode.IndexOf(phone, 0) + phone.Length;
                var end2 = sourceCode.IndexOf(email, 0);
                var repPhone = sourceCode.Substring(end1, end2 - end1).Trim();
                tmp = phone + repPhone;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                // Row 20's rep email ends at "Other Carriers:", which must be present; earlier
                // rows end at the next row's "CarrierN: " label.
                end2 = sourceCode.IndexOf(email, 0) + email.Length;
                //check for last line 
                end = lineNum == 20 ? sourceCode.IndexOf("Other Carriers:", 0) : sourceCode.IndexOf(nextCarrier, 0);
                var repEmail = sourceCode.Substring(end2, end - end2).Trim();
                tmp = email + repEmail;
                sourceCode = sourceCode.Remove(sourceCode.IndexOf(tmp), tmp.Length).Trim();

                if (repEmail.IndexOf('<') != -1)
                {
                    repEmail = repEmail.Remove(repEmail.IndexOf('<', 0), repEmail.Length - repEmail.IndexOf('<')).Trim();
                }

                // A row is kept when any one of its four values is non-empty.
                if (!string.IsNullOrEmpty(carrierName) || !string.IsNullOrEmpty(repName) ||
                    !string.IsNullOrEmpty(repPhone) || !string.IsNullOrEmpty(repEmail))
                {
                    // Unlike the user names, these values are title-cased without lower-casing
                    // first, so an all-caps carrier name such as "ACME MUTUAL" is kept as written.
                    retList.Add(new ImportCarrier()
                    {
                        Carrier = ReturnProperCase(carrierName),
                        RepEmail = repEmail.ToLower(),
                        RepName = ReturnProperCase(repName),
                        RepPhone = ReturnProperCase(repPhone),
                    });
                }
            }

            return retList;
        }

        /// <summary>
        /// Builds a single ImportUser from the "~General" block of a newsletter form: company,
        /// first, last and email in that order, with Newsletter always true.
        /// </summary>
        public static List<ImportUser> NewsletterSignUp(string sourceCode)
        {
            var newList = new ImportUser();

            var start0 = sourceCode.IndexOf("~General", 0) + "~General".Length;
            sourceCode = sourceCode.Remove(0, start0).Trim();

            int start, end;

            start = sourceCode.IndexOf("Company: ", 0) + "Company: ".Length;
            end = sourceCode.IndexOf("First: ", 0);
            // The company is read only so its text can be removed; it is not stored on the user.
            var company = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Company: " + company;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();

            start = sourceCode.IndexOf("First: ", 0) + "First: ".Length;
            end = sourceCode.IndexOf("Last: ", 0);
            newList.FirstName = sourceCode.Substring(start, end - start).Trim();
            _repStr = "First: " + newList.FirstName;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            // Title-cased as given, without lower-casing first, so all-caps names stay all-caps.
            newList.FirstName = ReturnProperCase(newList.FirstName);

            start = sourceCode.IndexOf("Last: ", 0) + "Last: ".Length;
            end = sourceCode.IndexOf("Email: ", 0);
            newList.LastName = sourceCode.Substring(start, end - start).Trim();
            _repStr = "Last: " + newList.LastName;
            sourceCode = sourceCode.Remove(sourceCode.IndexOf(_repStr), _repStr.Length).Trim();
            newList.LastName = ReturnProperCase(newList.LastName);

            start = sourceCode.IndexOf("Email: ", 0) + "Email: ".Length;
            end = sourceCode.Length;
            // The email runs to the end of the text and keeps any "<...>" part.
            newList.Email = sourceCode.Substring(start, end - start).Trim();

            newList.Newsletter = true;

            // The list always holds exactly one user.
            return new List<ImportUser> { newList };
        }


        public static void Action1()
        {
        }

        /// <summary>
        /// Creates and saves a note with a follow-up task for the given customer, using the form's
        /// description text and the email body. The task is assigned to the current user, starting
        /// and due now.
        /// </summary>
        public static void Action2(LinkAgentData data, Guid CustomerUID, string emailBody)
        {
            // The proxy builds the new note for this customer; the code below writes into its
            // first Notes entry, so it relies on NewNote supplying at least one.
            var n = Proxies.ProxyManager.ThinDataServiceProxy.NewNote(CustomerUID);

            n.Description = ReturnDescription(data.FormData.FormID);

            var rtf = new RichTextBox();
            // The body is set on a RichTextBox and read back through its Text property; that
            // read-back value is what the note stores.
            rtf.Text = emailBody;

            // Only the first note entry receives the text.
            n.Notes[0].Text = rtf.Text;


            // The task is created fresh for each call, with start and due time both set to the
            // current moment.
            n.Task = new Entities.Task();
            n.Task.StartDate = DateTime.Now;
            n.Task.DueDate = DateTime.Now;
            var tr = new TaskResource();
            tr.UserUID = SystemGlobals.User.UID;
            // Copies the task's NoteHeaderUID as it stands before the save below links the task to
            // the resource.
            tr.TaskUID = n.Task.NoteHeaderUID;
            n.Task.TaskResources.Add(tr);

            n.Task.Status = "P";
            n.Task.PercentComplete = 0;
            n.Task.Priority = "H";

            // Saved with the current user's UID; the flag passed as true is forwarded to the proxy
            // as given.
            ProxyManager.ThinDataServiceProxy.SaveNote(n, SystemGlobals.User.UID, true);
        }

        public static void Action9(LinkAgentData data)
        {
        }

        /// <summary>
        /// Builds a new, active holder interest from the parsed holder section and saves it in its
        /// own IMSEntities context; it reads HolderSection directly, so that section must have been
        /// parsed.
        /// </summary>
        public static void Action10(LinkAgentData data)
        {
            var interest = new Interest();
            interest.UID = Guid.NewGuid();
            interest.Active = true;
            interest.City = data.HolderSection.City;
            interest.Zip = data.HolderSection.Zip;
            interest.Street1 = data.HolderSection.Address1;
            interest.Street2 = data.HolderSection.Address2;
            interest.State = data.HolderSection.State;
            interest.Email = data.HolderSection.Email;
            interest.FaxNumber = data.HolderSection.Fax;
            interest.PhoneNumber = data.HolderSection.Phone;
            interest.InterestType = "H";
            interest.DisplayName = data.HolderSection.Name1;
            // The short name is the first 10 characters of Name1: "First National" (14 characters)
            // gives "First Nati", while names of 10 or fewer are copied whole.
            interest.ShortName = data.HolderSection.Name1.Count() > 10
                ? data.HolderSection.Name1.Substring(0, 10)
                : data.HolderSection.Name1;

            // The context is disposed at the end of the using block, after ApplyChanges registers
            // the new interest and SaveChanges writes it.
            using (var context = new IMSEntities())
            {
                context.Interests.ApplyChanges(interest);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Maps a form number to the task description used by Action2: 1 to 8, 10 and 21 have
        /// texts, and every other number, including 9, 20 and 22, gets an empty string.
        /// </summary>
        public static string ReturnDescription(int formID)
        {
            var retDescription = string.Empty;

            switch (formID)
            {
                case 1:
                    retDescription = "Call about Home Quote";
                    break;
                case 2:
                    retDescription = "Call about Auto Quote";
                    break;
                case 3:
                    retDescription = "Create Acord Form";
                    break;
                case 4:
                    retDescription = "Call about Claim";
                    break;
                case 5:
                    retDescription = "Follow up with Customer";
                    break;
                case 6:
                    retDescription = "Make Policy Change - Follow up on Request";
                    break;
                case 7:
                    retDescription = "Call about Commercial Quote";
                    break;
                case 8:
                    retDescription = "Call about Life Quote";
                    break;
                case 10:
                    retDescription = "Call about Aircraft Quote";
                    break;
                case 21:
                    retDescription = "New Install - Agency Data";
                    break;
                // Unlisted form numbers leave the initial empty string.
                default:
                    break;
            }

            return retDescription;
        }

        /// <summary>
        /// Title-cases text with fixed en-US casing rules: "ann lee" becomes "Ann Lee". Words
        /// already all in capitals are left as they are, which is why callers lower-case names
        /// first.
        /// </summary>
        public static string ReturnProperCase(string value)
        {
            // Passing false makes the culture ignore user overrides from the machine's regional
            // settings, so results do not depend on that setup.
            var cultureInfo = new System.Globalization.CultureInfo("en-US", false);
            value = cultureInfo.TextInfo.ToTitleCase(value);
            return value;
        }
    }
}
