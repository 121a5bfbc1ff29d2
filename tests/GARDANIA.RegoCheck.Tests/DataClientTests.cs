/*
 * Checks how DataClient turns a registry reply into a SearchResult, and how it builds the request
 * envelope for a plate or a VIN. The reply tests build a body from the shared fragments Ok, Rego
 * and Coi plus one MotorVehicle, Trailer or Vessel element. Parse then turns that body into a
 * GetRegistrationStatusResponse and passes it to ParseReponse, so each test checks the result's
 * fields without any network call. The last test calls the static GetRequestV3Envelope and checks
 * where the cleaned identifier lands.
 */
using System.Xml;
using System.Xml.Serialization;
using GARDANIA.RegoCheck.Common;
using Xunit;

namespace GARDANIA.RegoCheck.Tests
{
    public class DataClientTests
    {
        const string Ok = "<Result><SuccessLevelType><Code>I</Code><Name>SUCCESS WITH INFO</Name></SuccessLevelType></Result>";
        /// <summary>
        /// Plate ABC123, purpose code PRIV named PRIVATE, registered until 2030-06-30; the first
        /// test expects PurposeOfUse to carry the Name, PRIVATE, and Expiry to read 30/06/2030.
        /// </summary>
        const string Rego = "<TransportRegistration><PlateNo><PlateNo>ABC123</PlateNo></PlateNo><PurposeOfUse><Code>PRIV</Code><Name>PRIVATE</Name></PurposeOfUse>" +
            "<EffectivePeriod><StartTime>2025-06-30T00:00:00</StartTime><EndTime>2030-06-30T00:00:00</EndTime></EffectivePeriod>" +
            "<Status><Code>REGISTERED</Code><Name>REGISTERED</Name></Status></TransportRegistration>";

        /// <summary>
        /// Builds one inspection certificate of the given type, valid to 2030-03-31; only
        /// PROGRAMMED_INSPECTION is expected to set hasCOI, giving a COIExpiry of 31/03/2030.
        /// </summary>
        static string Coi(string type) =>
            $"<VehicleInspectionCertificate><VehicleInspectionType><Code>{type}</Code><Name>{type}</Name></VehicleInspectionType>" +
            "<ValidityPeriod><StartTime>2025-01-01T00:00:00</StartTime><EndTime>2030-03-31T00:00:00</EndTime></ValidityPeriod></VehicleInspectionCertificate>";

        /// <summary>Parses a reply body the way DataClient.Search does once the envelope is stripped.</summary>
        static SearchResult Parse(string body)
        {
            var xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><GetRegistrationStatusResponse>" + body + "</GetRegistrationStatusResponse>";
            using var reader = XmlReader.Create(new StringReader(xml));
            // XmlSerializer skips elements the type has no member for instead of failing, so a
            // misspelt element in a test body shows up as an empty field, not as an exception.
            var response = (GetRegistrationStatusResponse)new XmlSerializer(typeof(GetRegistrationStatusResponse)).Deserialize(reader);
            return new DataClient().ParseReponse(response);
        }

        [Fact]
        public void RegisteredCarAtOrUnder4500ShowsNoMasses()
        {
            // A GVM of exactly 4500 counts as not over the limit, so none of the mass or NRTC
            // flags are set even though all four values are present.
            var result = Parse(Ok + Rego + "<MotorVehicle><Vin>JTMBFREV10D012345</Vin><Description>2019 TOYOTA</Description>" +
                "<GrossVehicleMass>4500</GrossVehicleMass><GrossCombinationMass>7000</GrossCombinationMass><TareWeight>2000</TareWeight><NrtcChargeCode>1A</NrtcChargeCode></MotorVehicle>");
            Assert.True(result.Success);
            Assert.Equal(("ABC123", "PRIVATE", "REGISTERED", "30/06/2030", "VIN", "JTMBFREV10D012345"),
                (result.PlateNumber, result.PurposeOfUse, result.Status, result.Expiry, result.VINSINHINLabel, result.VIN));
            Assert.False(result.HasGVM || result.HasGCM || result.HasTare || result.HasNRTC || result.hasCOI || result.IsLAM);
        }

        [Fact]
        public void HeavyVehicleOver4500FillsMassesAndProgrammedInspectionSetsCoi()
        {
            // 22500 is over 4500, so GVM, GCM, tare and NRTC all come through; the programmed
            // inspection follows a safety one, which shows it is found even when it is not the
            // first certificate.
            var result = Parse(Ok + Rego + "<MotorVehicle><Vin>V</Vin><Description>PRIME MOVER</Description><GrossVehicleMass>22500</GrossVehicleMass>" +
                "<GrossCombinationMass>60000</GrossCombinationMass><TareWeight>9000</TareWeight><NrtcChargeCode>9C</NrtcChargeCode>" +
                Coi("SAFETY_INSPECTION") + Coi("PROGRAMMED_INSPECTION") + "</MotorVehicle>");
            Assert.Equal(("22500", "60000", "9000", "9C"), (result.GVM, result.GCM, result.Tare, result.NRTC));
            Assert.True(result.HasGVM && result.HasGCM && result.HasTare && result.HasNRTC);
            Assert.True(result.hasCOI);
            Assert.Equal("31/03/2030", result.COIExpiry);
        }

        [Fact]
        public void InspectionOfAnotherTypeSetsNoCoi()
        {
            // The certificate's type decides hasCOI: a lone SAFETY_INSPECTION leaves it false.
            var result = Parse(Ok + Rego + "<MotorVehicle><Vin>V</Vin><GrossVehicleMass>1500</GrossVehicleMass>" + Coi("SAFETY_INSPECTION") + "</MotorVehicle>");
            Assert.False(result.hasCOI);
        }

        [Fact]
        public void TrailerOver4500FillsAtmTareAndNrtc()
        {
            // A trailer's mass comes from AggregateTrailerMass and lands in ATM; with no
            // GrossVehicleMass element, HasGVM stays false.
            var result = Parse(Ok + Rego + "<Trailer><Vin>T</Vin><Description>TRAILER</Description><AggregateTrailerMass>12000</AggregateTrailerMass>" +
                "<TareWeight>3000</TareWeight><NrtcChargeCode>4T</NrtcChargeCode></Trailer>");
            Assert.Equal(("Trailer", "12000", "3000", "4T"), (result.ResultType, result.ATM, result.Tare, result.NRTC));
            Assert.True(result.HasATM && result.HasTare && result.HasNRTC);
            Assert.False(result.HasGVM);
        }

        /// <summary>
        /// A hull number alone gives the label HIN, a serial alone gives SIN, and both give HIN/SIN
        /// with the two values joined with no separator, so AB1 and 77 give AB177.
        /// </summary>
        [Theory]
        [InlineData("<Hin>AUABC12345D414</Hin>", "HIN", "AUABC12345D414")]
        [InlineData("<SerialNo>77</SerialNo>", "SIN", "77")]
        [InlineData("<Hin>AB1</Hin><SerialNo>77</SerialNo>", "HIN/SIN", "AB177")]
        public void VesselLabelFollowsItsIdentifiers(string identifiers, string label, string value)
        {
            var result = Parse(Ok + Rego + "<Vessel>" + identifiers + "<Description>BOAT</Description></Vessel>");
            Assert.Equal(("Vessel", label, value), (result.ResultType, result.VINSINHINLabel, result.VIN));
        }

        [Fact]
        public void LearnerApprovedFlagGivesLam()
        {
            // The GVM of 300 keeps the mass flags off, so only LearnerApproved true under
            // Model/VehicleModelUsage drives IsLAM and the Yes text.
            var result = Parse(Ok + Rego + "<MotorVehicle><Vin>M</Vin><GrossVehicleMass>300</GrossVehicleMass>" +
                "<Model><VehicleModelUsage><LearnerApproved>true</LearnerApproved></VehicleModelUsage></Model></MotorVehicle>");
            Assert.True(result.IsLAM);
            Assert.Equal("Yes", result.LAM);
        }

        [Fact]
        public void ErrorResultGivesItsDescription()
        {
            // An error reply holds no record elements; the Description under Type becomes
            // ErrorMessage and Success is false.
            var result = Parse("<Result><SuccessLevelType><Code>E</Code><Name>BUSINESS ERROR</Name></SuccessLevelType>" +
                "<Type><Code>VALIDATION</Code><Description>Registration not found</Description></Type></Result>");
            Assert.False(result.Success);
            Assert.Equal("Registration not found", result.ErrorMessage);
        }

        [Fact]
        public void EnvelopesPutTheCleanedIdentifierInItsPlace()
        {
            // The plate is upper-cased and its space removed, so abc 12 becomes ABC12; a plate
            // goes before UserId in the envelope while a VIN goes after it.
            var plate = DataClient.GetRequestV3Envelope(new SearchViewModel { Plate = "abc 12" });
            Assert.Contains("<PlateNo>ABC12</PlateNo>", plate);
            Assert.True(plate.IndexOf("<PlateNo>") < plate.IndexOf("<UserId>"));

            var vin = DataClient.GetRequestV3Envelope(new SearchViewModel { VIN = "1hgcm82633a004352" });
            Assert.Contains("<VinNo>1HGCM82633A004352</VinNo>", vin);
            Assert.True(vin.IndexOf("<VinNo>") > vin.IndexOf("<UserId>"));

            // Characters special to XML are escaped, & as &amp; and < as &lt;, so the plate stays
            // text inside its element.
            Assert.Contains("<PlateNo>A&amp;&lt;B</PlateNo>", DataClient.GetRequestV3Envelope(new SearchViewModel { Plate = "a&<b" }));
        }
    }
}
