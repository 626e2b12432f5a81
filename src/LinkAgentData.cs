/*
 * Plain data holders for one parsed message: a header record, sections that occur once and
 * sections that repeat, all made of public get/set properties with no logic, so all filling and
 * checking is left to the code that builds and reads them. Nearly every field is a string that
 * keeps the text as received. Only the header's number, line and stamp, the row IDs and a set of
 * flags have other types. None of the classes sets a default, so strings and lists start null,
 * ints at 0, bools at false and the stamp at DateTime.MinValue, and a reader cannot tell these
 * from parsed values.
 */
using System;
using System.Collections.Generic;

namespace LinkToMyAgent.Classes
{
    /// <summary>
    /// One parsed message. SelectForm fills FormData and only the sections that the form type
    /// carries; the others stay null.
    /// </summary>
    public class LinkAgentData
    {
        /// <summary>
        /// Null until assigned, like every section here, so reading FormData.FormType on a fresh
        /// instance throws NullReferenceException.
        /// </summary>
        public FormData FormData { get; set; }
        public General GeneralSection { get; set; }
        public Home HomeSection { get; set; }
        /// <summary>
        /// The list sections are not created with the object, so code that adds rows must first
        /// assign a new list. Nothing here keeps such a list from being empty either, so a reader
        /// that iterates should allow for both null and zero rows.
        /// </summary>
        public List<PriorCoverage> PriorCoverageSection { get; set; }
        public Extra ExtraSection { get; set; }
        public List<Vehicle> VehicleSection { get; set; }
        public List<Driver> DriverSection { get; set; }
        public List<Accident> AccidentSection { get; set; }
        public Acord AcordSection { get; set; }
        public Holder HolderSection { get; set; }
        public Loss LossSection { get; set; }
        public Policy PolicySection { get; set; }
        public Commercial CommercialSection { get; set; }
        /// <summary>
        /// Has the same name as its element type and lacks the Section suffix of the others. C#
        /// allows this and reads LifeContact as the type where a type is expected and as this
        /// property in an expression.
        /// </summary>
        public List<LifeContact> LifeContact { get; set; }
        public List<Aircraft> AircraftSection { get; set; }
        public List<Pilot> PilotSection { get; set; }
        public List<PilotLoss> PilotLossSection { get; set; }
        public List<ImportUser> UserSection { get; set; }
        public List<ImportCarrier> CarrierSection { get; set; }
    }

    /// <summary>
    /// The header fields of a message.
    /// </summary>
    public class FormData
    {
        /// <summary>
        /// An unset header keeps 0 here, which cannot be told apart from a form whose number really
        /// is 0.
        /// </summary>
        public int FormID { get; set; }
        public string FormType { get; set; }
        /// <summary>
        /// This is the only DateTime in the file, and it is not nullable, so a missing stamp reads
        /// as DateTime.MinValue. Every other date in these classes is kept as text and is checked
        /// only when some caller parses it.
        /// </summary>
        public DateTime FormDateStamp { get; set; }
        /// <summary>
        /// An unset value reads as false, the same as an explicit no.
        /// </summary>
        public bool FormIsCustomer { get; set; }
        public int FormLine { get; set; }
    }

    /// <summary>
    /// The ~General block: who sent the form and how to reach them.
    /// </summary>
    public class General
    {
        /// <summary>
        /// Every contact field is free text. A state, zip, phone or email kept here has not been
        /// checked for format.
        /// </summary>
        public string Company { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Kept as text, so a value such as "5" must be parsed before any arithmetic. A blank or
        /// non-numeric value fails only at that parse.
        /// </summary>
        public string YearsAtResidence { get; set; }
        public string OwnRent { get; set; }
        public string Email { get; set; }
        public string PhoneDay { get; set; }
        public string PhoneEvening { get; set; }
        public string Fax { get; set; }
        public string BestTimeToCall { get; set; }
        public string Website { get; set; }
    }

    /// <summary>
    /// The home quote's ~Home, ~Garage, ~Basement, ~Protection Devices, ~Systems and ~Pool blocks.
    /// </summary>
    public class Home
    {
        /// <summary>
        /// Years, sizes and counts are text too: "3" bedrooms has to be parsed before it can be
        /// compared, and the class accepts anything in its place.
        /// </summary>
        public string Yearbuilt { get; set; }
        public string SquareFootage { get; set; }
        public string NoOfBedrooms { get; set; }
        public string NoOfBathrooms { get; set; }
        public string NoOfFireplaces { get; set; }
        public string Occupancy { get; set; }
        public string HomeType { get; set; }
        public string Construction { get; set; }
        /// <summary>
        /// Kept as a string, whereas the flags on Vehicle and Driver are bool, so any test on this
        /// field or on BasementHave or PoolHave compares text.
        /// </summary>
        public string GarageHave { get; set; }
        public string Cars { get; set; }
        public string GarageSize { get; set; }
        public string BasementHave { get; set; }
        public string Finished { get; set; }
        public string BasementSize { get; set; }
        public string Smoke { get; set; }
        public string Security { get; set; }
        public string Electrical { get; set; }
        public string ElectricalUpdated { get; set; }
        public string Heating { get; set; }
        public string HeatingUpdated { get; set; }
        public string PlumbingUpdated { get; set; }
        public string Roof { get; set; }
        public string RoofUpdated { get; set; }
        public string PoolHave { get; set; }
        public string PoolType { get; set; }
        public string DivingBoard { get; set; }
        public string Slide { get; set; }
        public string PoolFenced { get; set; }
    }

    /// <summary>
    /// One carrier row of the ~Prior Coverage block.
    /// </summary>
    public class PriorCoverage
    {
        /// <summary>
        /// Stored on each carrier row, not once for the block, so two rows can carry different
        /// answers.
        /// </summary>
        public string HadPriorCoverage { get; set; }
        public string Carrier { get; set; }
        public string PolicyNumber { get; set; }
        public string ExpDate { get; set; }
    }

    /// <summary>
    /// The ~Extra block that closes most forms.
    /// </summary>
    public class Extra
    {
        public string Reason { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// One ~Vehicle N block of an auto quote.
    /// </summary>
    public class Vehicle
    {
        /// <summary>
        /// Starts at 0 and is separate from the row's position in VehicleSection. Nothing in the
        /// class ties the two together, so look a vehicle up by this value and not by its index.
        /// </summary>
        public int ID { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Year { get; set; }
        public string VIN { get; set; }
        public string BodyType { get; set; }
        public string VehicleUse { get; set; }
        /// <summary>
        /// A block without this answer reads as false.
        /// </summary>
        public bool AntiTheftDevice { get; set; }
    }

    /// <summary>
    /// One ~Driver N block of an auto quote.
    /// </summary>
    public class Driver
    {
        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DateOfBirth { get; set; }
        public string SSN { get; set; }
        public bool Married { get; set; }
        public string RelationToDriver { get; set; }
        public string DL { get; set; }
        public string DLState { get; set; }
        public string DLDate { get; set; }
        /// <summary>
        /// This flag and the next three default to false, so a driver whose block lacks them reads
        /// as not having them.
        /// </summary>
        public bool DefensiveDriving { get; set; }
        public bool DriversTraining { get; set; }
        public bool GoodStudent { get; set; }
        public bool DistanctStudentDriver { get; set; }
    }

    /// <summary>
    /// One ~Accident N block of an auto quote.
    /// </summary>
    public class Accident
    {
        public int ID { get; set; }
        /// <summary>
        /// Holds text, while Driver.ID is an int, so matching an accident to a driver by this value
        /// needs a parse, for example "2" to 2.
        /// </summary>
        public string DriverID { get; set; }
        public string Date { get; set; }
        public string Description { get; set; }
        public bool Injury { get; set; }
        /// <summary>
        /// An amount kept as text, in whatever form the message sent it.
        /// </summary>
        public string Loss { get; set; }
    }

    /// <summary>
    /// The ~ACORD Forms block of a certificate request.
    /// </summary>
    public class Acord
    {
        /// <summary>
        /// Each form is a string rather than a bool, so a request for a form is whatever text the
        /// message gave.
        /// </summary>
        public string Form75 { get; set; }
        public string Form25 { get; set; }
        public string Form26 { get; set; }
        public string Form24 { get; set; }
        public string Form28 { get; set; }
        public string Form27 { get; set; }
    }

    /// <summary>
    /// The ~Holder block of a certificate request.
    /// </summary>
    public class Holder
    {
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
    }

    /// <summary>
    /// The ~Loss block of a claim.
    /// </summary>
    public class Loss
    {
        public string Date { get; set; }
        public string Description { get; set; }
        public string PolicyNumber { get; set; }
        public string PolicyType { get; set; }
        /// <summary>
        /// This flag and DateReportedToCarrier are independent. A true flag with a null date, or a
        /// date with a false flag, is possible.
        /// </summary>
        public bool ReportedToCarrier { get; set; }
        public string DateReportedToCarrier { get; set; }
        public string CarrierName { get; set; }
    }

    /// <summary>
    /// The ~Policy block of a policy change.
    /// </summary>
    public class Policy
    {
        public string Number { get; set; }
        public string Type { get; set; }
        public string Carrier { get; set; }
        public string Change { get; set; }
    }

    /// <summary>
    /// The ~Nature of Business and ~Type of Insurance blocks of a commercial quote.
    /// </summary>
    public class Commercial
    {
        /// <summary>
        /// Other goes with OtherValue, and TypeOther with TypeOtherValue, but they are separate
        /// fields and nothing here keeps them in step.
        /// </summary>
        public string Type { get; set; }
        public string YearStarted { get; set; }
        public string FullTime { get; set; }
        public string PartTime { get; set; }
        public string Apartments { get; set; }
        public string Condominiums { get; set; }
        public string Contractor { get; set; }
        public string Office { get; set; }
        public string Restaurant { get; set; }
        public string Retail { get; set; }
        public string Service { get; set; }
        public string Wholesale { get; set; }
        public string Other { get; set; }
        public string OtherValue { get; set; }
        public string Operations { get; set; }
        public string Bond { get; set; }
        public string Agricultural { get; set; }
        public string Auto { get; set; }
        public string Property { get; set; }
        public string Umbrella { get; set; }
        public string DirectorsOfficers { get; set; }
        public string Disability { get; set; }
        public string CommercialGeneralLiability { get; set; }
        public string GroupHealth { get; set; }
        public string GroupLife { get; set; }
        public string ProfessionalLiability { get; set; }
        public string SpecialEvents { get; set; }
        public string WorkersCompensation { get; set; }
        public string TypeOther { get; set; }
        public string TypeOtherValue { get; set; }
        /// <summary>
        /// Separate from Extra.Comment. A commercial message can carry both.
        /// </summary>
        public string Comment { get; set; }
    }

    /// <summary>
    /// The ~Self or ~Spouse block of a life quote.
    /// </summary>
    public class LifeContact
    {
        /// <summary>
        /// The only field here that tells which person the row describes.
        /// </summary>
        public string Type { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DateOfBirth { get; set; }
        public string Smoke { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// Text here, unlike Driver.Married, which is bool.
        /// </summary>
        public string Married { get; set; }
    }

    /// <summary>
    /// One ~Aircraft N block of an aircraft quote.
    /// </summary>
    public class Aircraft
    {
        /// <summary>
        /// Like the other row IDs, an int that starts at 0 and is set by whoever fills the row.
        /// </summary>
        public int ID { get; set; }
        public string Applicant { get; set; }
        public string ApplicantOther { get; set; }
        public string FAANo { get; set; }
        public string Model { get; set; }
        public string Year { get; set; }
        public string TotalSeats { get; set; }
        /// <summary>
        /// A money amount kept as text, so parse it before comparing or summing.
        /// </summary>
        public string Value { get; set; }
        public string LastAnnualInspection { get; set; }
        public string TotalEngineTimeSinceOverhaul { get; set; }
        public string AircraftIsBasedAt { get; set; }
        public string AircraftStorage { get; set; }
        public string IFRApprovedGPS { get; set; }
        public string AutopilotWithAltitudeHold { get; set; }
        public string PanelMountedMovingMapDisplay { get; set; }
        public string WeatherAvoidance { get; set; }
        public string TrafficAvoidance { get; set; }
        public string InflatableRestraints { get; set; }
    }

    /// <summary>
    /// One ~Pilot N block of an aircraft quote.
    /// </summary>
    public class Pilot
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// Each certificate and rating field is a string, not a bool, so a test on any of them
        /// compares text.
        /// </summary>
        public string Student { get; set; }
        public string Recreational { get; set; }
        public string LightSport { get; set; }
        public string Private { get; set; }
        public string Commercial { get; set; }
        public string ATP { get; set; }
        public string Instrument { get; set; }
        public string ASEL { get; set; }
        public string AMEL { get; set; }
        public string LastBFR { get; set; }
        public string LastMed { get; set; }
        public string TotalTime { get; set; }
        public string RetractableGear { get; set; }
        public string Tailwheel { get; set; }
        public string MultiEngine { get; set; }
        public string MakeModel { get; set; }
        public string LastMonths { get; set; }
        public string LastFAAWings { get; set; }
        public string Schools { get; set; }
    }

    /// <summary>
    /// One ~Lost History Pilot N block of an aircraft quote.
    /// </summary>
    public class PilotLoss
    {
        /// <summary>
        /// No field here names the pilot the loss belongs to. This ID is the loss row's own number.
        /// </summary>
        public int ID { get; set; }
        public string CarrierName { get; set; }
        public string PolicyType { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
        public string PolicyNumber { get; set; }
        public string Loss { get; set; }
        public string ReportedDate { get; set; }
        /// <summary>
        /// Kept as text, like every amount in these classes.
        /// </summary>
        public string PaidAmount { get; set; }
        public string Occurrence { get; set; }
    }

    /// <summary>
    /// A user row of an install form, or the person signing up for the newsletter.
    /// </summary>
    public class ImportUser
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// The only non-string field on a user row. It reads false unless it is set.
        /// </summary>
        public bool Newsletter { get; set; }
    }

    /// <summary>
    /// A carrier row of an install form.
    /// </summary>
    public class ImportCarrier
    {
        public string Carrier { get; set; }
        public string RepName { get; set; }
        public string RepPhone { get; set; }
        public string RepEmail { get; set; }
    }
}
