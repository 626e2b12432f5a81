/*
 * Holds fixed text for a labelled layout: section headers that begin with a tilde, a lone tilde in
 * SectionEnd, and field labels that mostly end in a colon and a space. Nothing is computed here.
 * Every member is a const string, so each value is fixed at compile time and copied into any code
 * that refers to it, and a change reaches other assemblies only once they are recompiled. The
 * constants fall into groups by name prefix, and several groups reuse the same label text, so a
 * label's value alone does not say which group it belongs to.
 */
using System;

namespace LinkToMyAgent.Classes {
    /// <summary>
    /// With no access modifier this top-level class is internal, and since it holds only constants
    /// it keeps no state; members are read through the class name, for example
    /// FieldNames.SectionEnd.
    /// </summary>
    class FieldNames {
        /// <summary>
        /// SectionEnd is the single tilde that every header from FieldGeneral onward also begins
        /// with, so a prefix test against SectionEnd is true for each of those headers too, and
        /// telling them apart needs the whole value.
        /// </summary>
        public const string SectionEnd = "~";
        /// <summary>
        /// Although these names start with Field, the values up to FieldDateStamp are plain
        /// colon-and-space labels, not tilde headers.
        /// </summary>
        public const string FieldFormID = "Form_ID: ";
        public const string FieldFormType = "Form_Type: ";
        public const string FieldDirection = "Direction: ";
        public const string FieldLine = "Line: ";
        public const string FieldDateStamp = "Date_Stamp: ";
        /// <summary>
        /// The header values carry no colon, and the exact characters, including case and spaces,
        /// are part of each value.
        /// </summary>
        public const string FieldGeneral = "~General";
        public const string FieldHome = "~Home";
        public const string FieldGarage = "~Garage";
        public const string FieldBasement = "~Basement";
        /// <summary>
        /// FieldProtectionDevice, like FieldAccident, FieldAircraft, FieldPilot and
        /// FieldLostHistory below, ends in a trailing space, so text compared against it must
        /// include that space.
        /// </summary>
        public const string FieldProtectionDevice = "~Protection Devices ";
        public const string FieldSystems = "~Systems";
        public const string FieldPool = "~Pool";
        public const string FieldPriorCoverage = "~Prior Coverage";
        public const string FieldExtra = "~Extra";
      
        /// <summary>
        /// Policy, vehicle, driver, accident and coverage headers; FieldAccident keeps its trailing
        /// space while the others end on the last letter.
        /// </summary>
        public const string FieldPolicy = "~Policy";
        public const string FieldVehicle = "~Vehicle";
        public const string FieldDriver = "~Driver";
        public const string FieldAccident = "~Accident ";
        public const string FieldCoverage = "~Coverage";
        public const string FieldLiabilityCoverage = "~Liability Coverage";

        /// <summary>
        /// Self, spouse and loss headers.
        /// </summary>
        public const string FieldSelf = "~Self";
        public const string FieldSpouse = "~Spouse";
        public const string FieldLoss = "~Loss";

        /// <summary>
        /// All three headers in this group end with a space after the last word.
        /// </summary>
        public const string FieldAircraft = "~Aircraft ";
        public const string FieldPilot = "~Pilot ";
        public const string FieldLostHistory = "~Lost History Pilot ";

        /// <summary>
        /// A single header, written the same way as the others.
        /// </summary>
        public const string FieldContact = "~Contact";

        /// <summary>
        /// Nature of business and type of insurance headers; the values contain spaces inside the
        /// tilde header.
        /// </summary>
        public const string FieldNatureBusiness = "~Nature of Business";
        public const string FieldTypeInsurance = "~Type of Insurance";

        /// <summary>
        /// FieldHolders holds the singular "~Holder", whatever its plural name suggests.
        /// </summary>
        public const string FieldAcordForms = "~ACORD Forms";
        public const string FieldHolders = "~Holder";




        /// <summary>
        /// GeneralCity, GeneralState, GeneralZip, GeneralEmail and GeneralPhone hold the same text
        /// as the matching Holder labels at the end of the class.
        /// </summary>
        public const string GeneralCompany = "Company: ";
        public const string GeneralFirstName = "First: ";
        public const string GeneralLastName = "Last: ";
        public const string GeneralAddress = "Address: ";
        public const string GeneralCity = "City: ";
        public const string GeneralState = "State: ";
        public const string GeneralZip = "Zip: ";
        public const string GeneralYearsAtResidence = "Yrs at residence: ";
        public const string GeneralOwnRent = "Owned or Rent Residence: ";
        public const string GeneralEmail = "Email: ";
        public const string GeneralPhoneDay = "Daytime phone: ";
        /// <summary>
        /// GeneralPhoneEvening is "Eveningphone: " with no space between the words, unlike
        /// GeneralPhoneDay, and any text matched against it has to use that spelling.
        /// </summary>
        public const string GeneralPhoneEvening = "Eveningphone: ";
        /// <summary>
        /// GeneralFax is upper case "FAX: ", while HolderFax is "Fax: ", so a case-sensitive
        /// comparison treats them as different labels.
        /// </summary>
        public const string GeneralFax = "FAX: ";
        public const string GeneralBestTimeToCall = "Best time to call: ";
        public const string GeneralPhone = "Phone: ";
        public const string GeneralWebsite = "Website: ";



        /// <summary>
        /// ExtraComment has no space after its colon, unlike ExtraReason, and its value equals
        /// CommercialComment.
        /// </summary>
        public const string ExtraReason = "Reason: ";
        public const string ExtraComment = "Comment:";

        /// <summary>
        /// LossDate and LossDescription equal AccidentDate and AccidentDescription, and
        /// LossCarrierName has no trailing space after its colon.
        /// </summary>
        public const string LossDate= "Date: ";
         public const string LossDescription= "Description: ";
         /// <summary>
         /// LossPolicyNo and LossPolicyType hold the same text as PilotLossPolicyNo and
         /// PilotLossPolicyType.
         /// </summary>
         public const string LossPolicyNo= "Policy No: ";
         public const string LossPolicyType= "Policy Type: ";
         public const string LossReportedCarrier= "Reported to carrier: ";
         public const string LossDateReportedCarrier= "Date reported to carrier: ";
         public const string LossCarrierName= "Carrier Name:";


        /// <summary>
        /// PolicyType is "Type: ", the same text as HomeType and CommercialType, and PolicyChange
        /// ends at the colon with no space.
        /// </summary>
        public const string PolicyNumber = "Number: ";
        public const string PolicyType = "Type: ";
        public const string PolicyCarrier = "Carrier: ";
        public const string PolicyChange = "Change:";


         /// <summary>
         /// PriorCoverage keeps an extra leading indent in the source, which does not affect its
         /// value.
         /// </summary>
         public const string PriorCoverage = "Had Prior Coverage: ";
        public const string ContactFirst = "Name First: ";
        public const string ContactLast = "Name Last: ";
        /// <summary>
        /// ContactDOB, ContactSmoke and ContactMarried repeat the values of DriverDOB and PilotDOB,
        /// HomeSmoke, and DriverMarried respectively.
        /// </summary>
        public const string ContactDOB = "DOB: ";
        public const string ContactSmoke = "Smoke: ";
        public const string ContactHeight = "Height: ";
        public const string ContactWeight = "Weight: ";
        public const string ContactSex = "Sex: ";
        public const string ContactMarried = "Married: ";


        /// <summary>
        /// The Home labels form one flat list, and HomeType and HomeSmoke repeat text used by other
        /// groups.
        /// </summary>
        public const string HomeYear = "Year built: ";
        public const string HomeFootage = "Square footage: ";
        public const string HomeBedrooms = "No of bedrooms: ";
        public const string HomeBathrooms = "No of bathrooms: ";
        public const string HomeFireplace = "No of fireplaces: ";
        public const string HomeOccupancy = "Occupancy: ";
        public const string HomeType = "Type: ";
        public const string HomeConstruction = "Construction: ";
        public const string HomeHave = "Have: ";
        public const string HomeCars = "Cars: ";
        public const string HomeSize = "Size: ";
        public const string HomeFinished = "Finished: ";
        public const string HomeSmoke = "Smoke: ";
        public const string HomeSecurity = "Security: ";
        public const string HomeElectrical = "Electrical: ";
        public const string HomeElectricalUpdated = "Electrical Updated: ";
        public const string HomeHeating = "Heating: ";
        public const string HomeHeatingUpdated = "Heating Updated: ";
        /// <summary>
        /// HomePlumbingUpdate holds "Plumbing Updated: ", matching the wording of the other Updated
        /// labels despite its shorter name.
        /// </summary>
        public const string HomePlumbingUpdate = "Plumbing Updated: ";
        public const string HomeRoof = "Roof: ";
        public const string HomeRoofUpdated = "Roof Updated: ";
        public const string HomeDivingBoard = "Diving board: ";
        public const string HomeSlide = "Slide: ";
        public const string HomePoolFenced = "Pool fenced: ";


        /// <summary>
        /// Driver labels use "First Name: " and "Last Name: ", which differ from the General and
        /// Contact name labels.
        /// </summary>
        public const string DriverFirst = "First Name: ";
        public const string DriverLast = "Last Name: ";
        public const string DriverDOB = "DOB: ";
        public const string DriverSSN = "SSN: ";
        public const string DriverMarried = "Married: ";
        public const string DriverRelation = "Relation To Driver: ";
        public const string DriverDL = "DL: ";
        public const string DriverDLState = "DL State: ";
        /// <summary>
        /// DriverDLDate has two spaces after its colon, and both are part of the value.
        /// </summary>
        public const string DriverDLDate = "DL Date:  ";
        public const string DriverDefensiveDriving = "Defensive Driving: ";
        public const string DriverTraining = "Drivers Training: ";
        public const string DriverGoodStudent = "Good Student: ";
        /// <summary>
        /// DriverDistanct is spelled in its value the same way as in its name.
        /// </summary>
        public const string DriverDistanct = "Distanct Student Driver: ";


        




        /// <summary>
        /// VehicleModel is "Model: ", the same as AircraftModel, while VehicleYear is "Model Year:
        /// " and differs from AircraftYear's "Year: ".
        /// </summary>
        public const string VehicleMake = "Make: ";
        public const string VehicleModel = "Model: ";
        public const string VehicleYear = "Model Year: ";
        public const string VehicleVIN = "VIN: ";
        public const string VehicleBody = "Body Type: ";
        public const string VehicleUse = "Vehicle Use: ";
        public const string VehicleAntiTheft = "AntiTheft Device: ";


        /// <summary>
        /// AccidentDate and AccidentDescription match the Loss labels, and AccidentLoss is "Loss:
        /// ", the same as PilotLoss.
        /// </summary>
        public const string AccidentDriverNo= "Driver No.: ";
         public const string AccidentDate= "Date: ";
         public const string AccidentDescription= "Description: ";
         public const string AccidentInjury= "Injury: ";
         public const string AccidentLoss= "Loss: ";

         /// <summary>
         /// Aircraft labels run long, and several hold whole phrases that end in a colon and a
         /// space.
         /// </summary>
         public const string AircraftApplicant= "Applicant: ";
         public const string AircraftOther= "Applicant Other: ";
         public const string AircraftFAANo= "FAA No.: ";
         public const string AircraftModel= "Model: ";
         public const string AircraftYear= "Year: ";
         public const string AircraftSeats= "Total Seats: ";
         public const string AircraftValue= "Value: ";
         public const string AircraftInspection= "Last Annual Inspection: ";
         public const string AircraftEngineTime= "Total Engine Time Since Overhaul: ";
         public const string AircraftBased= "Aircraft is Based At: ";
         public const string AircraftStorage= "Aircraft Storage: ";
         public const string AircraftIFR= "IFR Approved GPS: ";
         public const string AircraftAutopilot= "Autopilot With Altitude Hold: ";
         public const string AircraftMap= "Panel Mounted Moving Map Display: ";
         public const string AircraftWeather= "Weather Avoidance: ";
         public const string AircraftTraffic= "Traffic Avoidance: ";
        public const string AircraftInflatable = "Inflatable Restraints: ";

         /// <summary>
         /// PilotName is the bare "Name: ", which differs from ContactFirst and ContactLast.
         /// </summary>
         public const string PilotName= "Name: ";
         public const string PilotDOB= "DOB: ";
         public const string PilotStudent= "Student: ";
         public const string PilotRecreational= "Recreational: ";
         public const string PilotLightSport= "Light Sport: ";
         public const string PilotPrivate= "Private: ";
         public const string PilotCommercial= "Commercial: ";
         public const string PilotATP= "ATP: ";
         public const string PilotInstrument= "Instrument: ";
         public const string PilotASEL= "ASEL: ";
         public const string PilotAMEL= "AMEL: ";
         public const string PilotBFR= "Last BFR: ";
         public const string PilotMed= "Last Med: ";
         public const string PilotTotalTime= "Total Time: ";
         public const string PilotRetractable= "Retractable Gear: ";
         public const string PilotTailwheel= "Tailwheel: ";
         public const string PilotMultiEngine= "Multi Engine: ";
         public const string PilotMakeModel= "Make and Model: ";
         public const string PilotLastMonths= "Last Months: ";
         public const string PilotLastFAAWings= "Last FAA Wings: ";
         public const string PilotSchools= "Schools: ";
         /// <summary>
         /// In the PilotLoss labels, PilotLossCarrier equals PolicyCarrier, while PilotLossDate is
         /// "Loss Date: " rather than the "Date: " used by LossDate.
         /// </summary>
         public const string PilotLossCarrier= "Carrier: ";
         public const string PilotLossPolicyType= "Policy Type: ";
         public const string PilotLossDate= "Loss Date: ";
         public const string PilotLossStatus= "Status: ";
         public const string PilotLossPolicyNo= "Policy No: ";
         public const string PilotLoss= "Loss: ";
         public const string PilotLossReportedDate= "Reported Date: ";
         public const string PilotLossPaidAmount= "Paid Amount: ";
        public const string PilotLossOccurrence = "Occurrence: ";

        /// <summary>
        /// CommercialType is "Type: ", shared with PolicyType and HomeType, and the rest of the
        /// Commercial labels are distinct within this class.
        /// </summary>
        public const string CommercialType= "Type: ";
        public const string CommercialYearStarted= "Year Started: ";
        public const string CommercialFullTime= "Full Time: ";
        public const string CommercialPartTime= "Part Time: ";
        public const string CommercialApartments= "Apartments: ";
        public const string CommercialCondominiums= "Condominiums: ";
        public const string CommercialContractor= "Contractor: ";
        public const string CommercialOffice= "Office: ";
        public const string CommercialRestaurant= "Restaurant: ";
        public const string CommercialRetail= "Retail: ";
        public const string CommercialService= "Service: ";
        public const string CommercialWholesale= "Wholesale: ";
        public const string CommercialOperations= "Operations: ";
        public const string CommercialBond= "Bond: ";
        public const string CommercialAgricultural= "Agricultural: ";
        public const string CommercialAuto= "Auto: ";
        public const string CommercialProperty= "Property: ";
        public const string CommercialUmbrella= "Umbrella: ";
        public const string CommercialDirectorsOfficers= "Directors & Officers: ";
        public const string CommercialDisability= "Disability: ";
        public const string CommercialGeneralLiability= "Commercial General Liability: ";
        public const string CommercialGroupHealth= "Group Health: ";
        public const string CommercialGroupLife= "Group Life: ";
        public const string CommercialProfessionalLiability= "Professional Liability: ";
        public const string CommercialSpecialEvents= "Special Events: ";
        public const string CommercialWorkersCompensation= "Workers Compensation: ";
        /// <summary>
        /// CommercialOther and CommercialOtherValue are separate labels, and only the second has
        /// "Value" in its text.
        /// </summary>
        public const string CommercialOther= "Other: ";
        public const string CommercialOtherValue = "Other Value: ";
        /// <summary>
        /// CommercialComment has no space after its colon and holds the same value as ExtraComment.
        /// </summary>
        public const string CommercialComment = "Comment:";




        /// <summary>
        /// Each Acord label is a number followed by a colon and a space, and the declared order 75,
        /// 25, 26, 24, 28, 27 has no effect on the values.
        /// </summary>
        public const string Acord75= "75: ";
         public const string Acord25= "25: ";
         public const string Acord26= "26: ";
         public const string Acord24= "24: ";
         public const string Acord28= "28: ";
         public const string Acord27= "27: ";

         public const string HolderName1= "Name1: ";
         public const string HolderName2= "Name2: ";
         public const string HolderAddress1= "Address1: ";
         public const string HolderAddress2= "Address2: ";
         public const string HolderCity= "City: ";
         public const string HolderState= "State: ";
         public const string HolderZip= "Zip: ";
         public const string HolderEmail= "Email: ";
         public const string HolderPhone= "Phone: ";
         public const string HolderFax= "Fax: ";
    }
}
