/*
 * Builds the raw message texts the tests feed to Logic, laid out as the web forms send them:
 * header lines of "Key: value", then sections that each open with a line starting with "~". Some
 * sections give one field per line, while others pack many pairs onto one line. The parsers
 * therefore have to find fields by their keys rather than by line breaks. The blocks General,
 * PriorCoverage and Extra are shared by several messages, so editing one changes expectations in
 * all three test files. Install is built in loops so that its empty rows appear exactly as the
 * form sends them.
 */
using System.Text;

namespace LinkToMyAgent.Tests
{
    /// <summary>
    /// Messages as the web forms send them, one line a field or several fields to a line.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// Every header ends with a newline so a section can be appended directly. HarmlessMistakes
        /// edits the exact "Form_ID: 5" text produced here.
        /// </summary>
        public static string Header(int formID, string formType)
        {
            // The header carries Line but no Direction key.
            return "Received: by mail\nForm_ID: " + formID + "\nForm_Type: " + formType + "\nDate_Stamp: 2026-12-14 10:00:00\nLine: 1\n";
        }

        /// <summary>
        /// The plain personal layout of General, without years at residence or own/rent; Contact,
        /// Acord, Loss, PolicyChange, Life and Aircraft all reuse it.
        /// </summary>
        private const string General = "~General\nFirst: Ann\nLast: Lee\nAddress: 1 Oak Rd\nCity: Peoria\nState: IL\nZip: 61602\n" +
            "Email: ann@lee.example\nDaytime phone: 309-555-0001\nEvening phone: 309-555-0002\nFAX: 309-555-0003\nBest time to call: Noon\n";

        /// <summary>
        /// Three carrier lines: only the first is filled, and the other two have blank values.
        /// SelectFormTests expects three entries with the single HadPriorCoverage answer copied
        /// into each.
        /// </summary>
        private const string PriorCoverage = "~Prior Coverage\nHad Prior Coverage: Yes\nCarrier 1: Acme Mutual Policy No. 1: AM-1 Exp Date 1: 2027-01-01\n" +
            "Carrier 2:  Policy No. 2:  Exp Date 2: \nCarrier 3:  Policy No. 3:  Exp Date 3: \n";

        /// <summary>
        /// Has both Reason and Comment; Contact uses its own Extra without Reason to show that
        /// Reason is then null.
        /// </summary>
        private const string Extra = "~Extra\nReason: Shopping\nComment: Call after noon\n";

        /// <summary>
        /// Home writes its own General with years at residence and own/rent, which GetGeneralData
        /// reads for form 1.
        /// </summary>
        public static readonly string Home = Header(1, "Home Quote") +
            "~General\nFirst: Ann\nLast: Lee\nAddress: 1 Oak Rd\nCity: Peoria\nState: IL\nZip: 61602\nYrs at residence: 4\nOwned or Rent Residence: Own\n" +
            "Email: ann@lee.example\nDaytime phone: 309-555-0001\nEvening phone: 309-555-0002\nFAX: 309-555-0003\nBest time to call: Noon\n" +
            "~Home\nYear built: 1990 Square footage: 1800 No of bedrooms: 3 No of bathrooms: 2 No of fireplaces: 1 Occupancy: Owner Type: Ranch Construction: Frame\n" +
            "~Garage\nHave: Yes Cars: 2 Size: Attached\n~Basement\nHave: Yes Finished: No Size: Full\n~Protection Devices \nSmoke: Yes Security: No\n" +
            "~Systems\nElectrical: Breakers Electrical Updated: 2010 Heating: Gas Heating Updated: 2015 Plumbing Updated: 2012 Roof: Shingle Roof Updated: 2018\n" +
            "~Pool\nHave: Yes Type: Inground Diving board: No Slide: Yes Pool fenced: Yes\n" + PriorCoverage + Extra;

        /// <summary>
        /// The six ACORD flags share one line. The holder email has an angle-bracketed mailto
        /// suffix, and the tests expect it removed.
        /// </summary>
        public static readonly string Acord = Header(3, "Certificate Request") + General +
            "~ACORD Forms\n75: No 25: Yes 26: No 24: No 28: Yes 27: No\n" +
            "~Holder\nName1: First National Bank\nName2: Loan Dept\nAddress1: 9 Bank St\nAddress2: Suite 4\nCity: Springfield\nState: IL\nZip: 62701\n" +
            "Email: loans@bank.example <mailto:loans@bank.example>\nPhone: 217-555-0100\nFax: 217-555-0199\n" + Extra;

        /// <summary>
        /// "Reported to carrier: Yes" is expected to be read as a true flag, not kept as text.
        /// </summary>
        public static readonly string Loss = Header(4, "Claim") + General +
            "~Loss\nDate: 2026-12-01\nDescription: Hail damage\nPolicy No: HO-1\nPolicy Type: Home\nReported to carrier: Yes\n" +
            "Date reported to carrier: 2026-12-02\nCarrier Name: Acme Mutual\n" + Extra;

        /// <summary>
        /// The same General block as the other forms, but an Extra section with only a Comment.
        /// </summary>
        public static readonly string Contact = Header(5, "Contact") + General + "~Extra\nComment: Please call me\n";

        /// <summary>
        /// There is no trailing newline, so the Change value runs to the end of the text.
        /// </summary>
        public static readonly string PolicyChange = Header(6, "Policy Change") + General +
            "~Policy\nNumber: PA-77\nType: Auto\nCarrier: Acme Mutual\nChange: Add my daughter as a driver";

        /// <summary>
        /// The company, its phones and its website are in General, while the person's name and
        /// email are in a separate Contact section that GetGeneralData for form 7 merges in.
        /// </summary>
        public static readonly string Commercial = Header(7, "Commercial Quote") +
            "~General\nCompany: Acme Widgets LLC\nAddress: 5 Industrial Way\nCity: Peoria\nState: IL\nZip: 61602\n" +
            "Phone: 309-555-0100\nFax: 309-555-0101\nWebsite: acme.example\n~Contact\nFirst: Mary\nLast: Jones\nEmail: mary@acme.example\n" +
            "~Nature of Business\nType: Manufacturer Year Started: 1999 Full Time: 12 Part Time: 3 Apartments: No Condominiums: No Contractor: No " +
            "Office: Yes Restaurant: No Retail: No Service: No Wholesale: Yes Other: No Other Value:  Operations: Makes widgets\n" +
            "~Type of Insurance\nBond: No Agricultural: No Auto: Yes Property: Yes Umbrella: No Directors & Officers: No Disability: No " +
            "Commercial General Liability: Yes Group Health: No Group Life: No Professional Liability: No Special Events: No " +
            "Workers Compensation: Yes Other: No Other Value: \nComment: Renewal is in March";

        /// <summary>
        /// Self spells its key "Dob" and Spouse spells it "DOB"; both are expected to be read.
        /// </summary>
        public static readonly string Life = Header(8, "Life Quote") + General +
            "~Self\nName First: Ann Name Last: Lee Dob: 1985-01-02 Smoke: No Height: 5'6 Weight: 140 Sex: F Married: Yes\n" +
            "~Spouse\nName First: Bob Name Last: Lee DOB: 1984-03-04 Smoke: Yes Height: 6'0 Weight: 190 Sex: M Married: Yes\n" + PriorCoverage + Extra;

        /// <summary>
        /// The Aircraft, Pilot and loss-history sections are each numbered 1, which the tests
        /// expect as the ID of each entry.
        /// </summary>
        public static readonly string Aircraft = Header(10, "Aircraft Quote") + General +
            "~Aircraft 1\nApplicant: Owner Applicant Other: None FAA No.: N123AB Model: Cessna 172 Year: 1978 Total Seats: 4 Value: 60000 " +
            "Last Annual Inspection: 2026-06 Total Engine Time Since Overhaul: 900 Aircraft is Based At: PIA Aircraft Storage: Hangar " +
            "IFR Approved GPS: Yes Autopilot With Altitude Hold: No Panel Mounted Moving Map Display: Yes Weather Avoidance: No " +
            "Traffic Avoidance: Yes Inflatable Restraints: No\n" +
            "~Pilot 1\nName: Ann Lee DOB: 1985-01-02 Student: No Recreational: No Light Sport: No Private: Yes Commercial: No ATP: No " +
            "Instrument: Yes ASEL: Yes AMEL: No Last BFR: 2025-05 Last Med: 2026-01 Total Time: 800 Retractable Gear: 50 Tailwheel: 10 " +
            "Multi Engine: 0 Make and Model: C172 Last Months: 40 Last FAA Wings: 2025 Schools: None\n" +
            "~Lost History Pilot 1\nCarrier: Sky Mutual Policy Type: Hull Loss Date: 2020-07-01 Status: Closed Policy No: AV-1 " +
            "Loss: Prop strike Reported Date: 2020-07-02 Paid Amount: 12000 Occurrence: Taxi\n" + Extra;

        /// <summary>
        /// The names are lowercase and expected back capitalized. With no trailing newline,
        /// BreakApartData returns this section as one chunk.
        /// </summary>
        public static readonly string Newsletter = Header(22, "Newsletter") +
            "~General\nCompany: Acme Widgets LLC\nFirst: jane\nLast: doe\nEmail: jane@acme.example";

        /// <summary>
        /// An install form with users in rows 1, 2 and 15 and carriers in rows 1 and 20; every other
        /// row is sent empty.
        /// </summary>
        public static string Install()
        {
            // Fifteen user rows, then twenty carrier rows. Each key carries its row number, so row
            // 2 gives "First2: mary ann".
            var text = new StringBuilder(Header(21, "New Install")).Append("~User List\n");
            for (var row = 1; row <= 15; row++)
            {
                // Only rows 1, 2 and 15 are filled: all capitals with a mailto suffix, a lowercase
                // two-word first name, and the final row to show that parsing reaches the end.
                var user = row == 1 ? new[] { "JOHN", "SMITH", "JOHN@AGENCY.EXAMPLE <mailto:JOHN@AGENCY.EXAMPLE>", "CSR", "Yes" }
                    : row == 2 ? new[] { "mary ann", "SMITH", "mary@agency.example", "Producer", "No" }
                    : row == 15 ? new[] { "last", "row", "last@agency.example", "Owner", "Yes" }
                    : new[] { "", "", "", "", "" };
                // Empty rows still write all five keys with blank values.
                text.AppendFormat("First{0}: {1}\nLast{0}: {2}\nEmail{0}: {3}\nTitle{0}: {4}\nNews{0}: {5}\n", row, user[0], user[1], user[2], user[3], user[4]);
            }
            text.Append("~Carrier List\n");
            for (var row = 1; row <= 20; row++)
            {
                // Rows 1 and 20 are filled. Row 1's email differs in case between the address and
                // its mailto part, and only the lowercase address is expected back.
                var carrier = row == 1 ? new[] { "acme mutual", "bob stone", "309-555-0100", "BOB@ACME.EXAMPLE <mailto:bob@acme.example>" }
                    : row == 20 ? new[] { "prairie insurance", "sue park", "309-555-0200", "sue@prairie.example" }
                    : new[] { "", "", "", "" };
                text.AppendFormat("Carrier{0}: {1}\nRep Name{0}: {2}\nRep Phone{0}: {3}\nRep Email{0}: {4}\n", row, carrier[0], carrier[1], carrier[2], carrier[3]);
            }
            // The closing field has no newline after it.
            return text.Append("Other Carriers: None").ToString();
        }
    }
}
