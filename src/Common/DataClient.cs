/*
 * Builds a SOAP request to look up a registration by VIN or plate, sends it with a client
 * certificate, and turns the reply into a SearchResult. Search calls GetRequestV3Envelope, checks
 * the certificate, and posts through the project's own HttpClient wrapper. It then strips the SOAP
 * wrapper and the ns2 prefixes from the reply text, deserializes what is left as
 * GetRegistrationStatusResponse, and passes it to ParseReponse. Every failure on this path ends as
 * a SearchResult with Success false and a user-facing ErrorMessage, not as an exception.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Security;
using ModernHttpClient;

namespace GARDANIA.RegoCheck.Common
{
    public class DataClient
    {
        /// <summary>
        /// Wraps a single VinNo or PlateNo element in the v2_0 request envelope. The identifier is
        /// upper-cased, all spaces are removed, and it is then XML-escaped, so "abc 123" becomes
        /// ABC123. A null VIN or Plate for the chosen option throws.
        /// </summary>
        public static String GetRequestEnvelope(SearchViewModel model)
        {
            return String.Format(@"<soap:Envelope xmlns:soap=""http://www.w3.org/2003/05/soap-envelope"" xmlns:v1=""http://registry.example/srvc/getregistrationstatus/v2_0/"">
                   <soap:Header/>
                   <soap:Body>
                      <v1:GetRegistrationStatusexecuteRequest1>
                         {0}
                      </v1:GetRegistrationStatusexecuteRequest1>
                   </soap:Body>
                </soap:Envelope>",model.SearchBy == SearchViewModel.SearchByOption.ByVIN ? String.Format(@"<VinNo>{0}</VinNo>", EscapeXmlText(model.VIN.ToUpper().Replace(" ", ""))): String.Format(@"<PlateNo>{0}</PlateNo>", EscapeXmlText(model.Plate.ToUpper().Replace(" ", ""))));
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with XML entities, so user
        /// input cannot end the element early or add markup of its own.
        /// </summary>
        private static string EscapeXmlText(string value)
        {
            return SecurityElement.Escape(value);
        }

        /// <summary>
        /// Builds the v3_0 envelope, which adds caller and user elements around the identifier,
        /// using the same normalising and escaping as GetRequestEnvelope.
        /// </summary>
        public static String GetRequestV3Envelope(SearchViewModel model)
        {
            if (model.SearchBy == SearchViewModel.SearchByOption.ByVIN)
            {
                return String.Format(@"<soap:Envelope xmlns:soap=""http://www.w3.org/2003/05/soap-envelope"" xmlns:ns2=""http://registry.example/srvc/getregistrationstatus/v3_0/"">
                       <soap:Header />
                       <soap:Body>
                          <ns2:GetRegistrationStatusexecuteRequest1>
                             <CallerReference>001</CallerReference>
                             <OnBehalfOfUserId>tester</OnBehalfOfUserId>
                             <UserId>appclient</UserId>
                             {0}

                          </ns2:GetRegistrationStatusexecuteRequest1>
                       </soap:Body>
                    </soap:Envelope>
                    ", model.SearchBy == SearchViewModel.SearchByOption.ByVIN ? String.Format(@"<VinNo>{0}</VinNo>", EscapeXmlText(model.VIN.ToUpper().Replace(" ", ""))) : String.Format(@"<PlateNo>{0}</PlateNo>", EscapeXmlText(model.Plate.ToUpper().Replace(" ", ""))));
            }
            else
            {
                // For a plate search, PlateNo is placed between OnBehalfOfUserId and UserId. For a
                // VIN search, VinNo comes after UserId.
                return String.Format(@"<soap:Envelope xmlns:soap=""http://www.w3.org/2003/05/soap-envelope"" xmlns:ns2=""http://registry.example/srvc/getregistrationstatus/v3_0/"">
                       <soap:Header />
                       <soap:Body>
                          <ns2:GetRegistrationStatusexecuteRequest1>
                             <CallerReference>001</CallerReference>
                             <OnBehalfOfUserId>tester</OnBehalfOfUserId>
                             {0}
                             <UserId>appclient</UserId>

                          </ns2:GetRegistrationStatusexecuteRequest1>
                       </soap:Body>
                    </soap:Envelope>
                    ", model.SearchBy == SearchViewModel.SearchByOption.ByVIN ? String.Format(@"<VinNo>{0}</VinNo>", EscapeXmlText(model.VIN.ToUpper().Replace(" ", ""))) : String.Format(@"<PlateNo>{0}</PlateNo>", EscapeXmlText(model.Plate.ToUpper().Replace(" ", ""))));
            }

        }

        /// <summary>
        /// Never throws. A certificate that cannot be used, a network failure, an empty reply and a
        /// reply that does not deserialize each end as a SearchResult with Success false.
        /// </summary>
        public async Task<SearchResult> Search(SearchViewModel model)
        {
            try
            {
                string request = GetRequestV3Envelope(model);

                var cert = await CertificateHelper.GetCertificate();
                // If the certificate check fails, no request is sent and the user is asked to
                // update the application.
                if (CertificateHelper.CanUseForRegoCheck(cert))
                {
                    // This resolves to the HttpClient class in this namespace, not
                    // System.Net.Http.HttpClient.
                    var httpClient = new HttpClient();
                    // Post returns an empty string on any error. The result would then be only the
                    // XML declaration added below, Deserialize would throw, and the catch block
                    // would report a connectivity failure.
                    string result = await httpClient.Post("https://partner.service.registry.example/getregistrationstatus_v3_0/", request, cert);

                    //The message I received returned this as a start : <?xml version="1.0" encoding="UTF-8"?><S:Envelope xmlns:S="http://www.w3.org/2003/05/soap-envelope">
                    //it should be :                                    <?xml version="1.0" encoding="utf-8" ?>
                    result = result.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?><S:Envelope xmlns:S=\"http://www.w3.org/2003/05/soap-envelope\"><S:Body>", "");
                    //it has a trailing : </S:Body></S:Envelope> we need to remove this too
                    result = result.Replace("</S:Body></S:Envelope>", "");

                    //The XML has difference namespace inside the message body. We need to fix this.
                    result = result.Replace("<ns2:", "<");
                    // The body elements come back with an ns2 prefix. Removing it, together with
                    // the removals above of the exact envelope opening and closing text, leaves a
                    // plain GetRegistrationStatusResponse document. If the server's text differs
                    // at all, these Replace calls match nothing, and the parse below fails into
                    // the catch block.
                    result = result.Replace("</ns2:", "</");
                    result = result.Replace(" >", ">");
                    // The ns2 declaration has to go because the ns2 prefixes it bound have been
                    // removed, which leaves the elements in no namespace.
                    result = result.Replace("xmlns:ns2=\"http://registry.example/srvc/getregistrationstatus/v3_0/\"", "");

                    //put the xml declaration back in
                    result = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + result;

                    // The text is encoded to UTF-8 bytes, which matches the UTF-8 declaration just
                    // added to the front.
                    using (var resultStream = new MemoryStream(Encoding.UTF8.GetBytes(result)))
                    {
                        resultStream.Seek(0, SeekOrigin.Begin);
                        XmlSerializer resultSerialized = new XmlSerializer(typeof(GetRegistrationStatusResponse));
                        // Because DTD processing is prohibited, any DOCTYPE in the reply throws an
                        // XmlException, which is caught below. With no resolver, no external
                        // resources are loaded.
                        using (var reader = XmlReader.Create(resultStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        {
                            GetRegistrationStatusResponse resultObject = (GetRegistrationStatusResponse)resultSerialized.Deserialize(reader);
                            return ParseReponse(resultObject);
                        }
                    }
                }
                else
                {
                    return new SearchResult { Success = false, ErrorMessage = "Unable to check your registration details. Please update the application." };
                }
            }
            catch (Exception)
            {
                // Catches every exception from building the request to parsing the reply, so each
                // error is shown to the user as the same connectivity message.
                return new SearchResult { Success = false, ErrorMessage = "Registation check failed. Please ensure your device has internet connectivity." };
            }
        }

        /// <summary>
        /// Maps the deserialized reply onto a SearchResult. The TransportRegistration,
        /// MotorVehicle, Trailer and Vessel sections are checked in that order, each writes to the
        /// same object, and a later section overwrites the fields an earlier one set.
        /// </summary>
        public SearchResult ParseReponse(GetRegistrationStatusResponse response)
        {
            if (response.Result.SuccessLevelType.Code.ToString() == SuccessLevelTypeCode.I.ToString() || response.Result.SuccessLevelType.Code.ToString() == SuccessLevelTypeCode.W.ToString())
            {
                // Success starts false and is set only inside a section. A successful reply with
                // none of the four sections is therefore returned with Success false and a null
                // ErrorMessage.
                SearchResult TempSearchResult = new SearchResult();

                TempSearchResult.IsLAM = false;

                TempSearchResult.hasCOI = false;

                // A reply holding both a registration and a vehicle ends with ResultType
                // "Vehicle", but keeps the PlateNumber, Status and Expiry taken from the
                // registration.
                if (response.TransportRegistration != null)
                {
                    TempSearchResult.ResultType = "TransportRegistration";

                    TempSearchResult.PlateNumber = response.TransportRegistration.PlateNo.PlateNo;

                    TempSearchResult.PurposeOfUse = response.TransportRegistration.PurposeOfUse.Name;

                    // In a custom format, "/" is replaced by the current culture's date separator.
                    // DateOfExpiry keeps the raw value for date arithmetic.
                    TempSearchResult.Expiry = response.TransportRegistration.EffectivePeriod.EndTime.ToString("dd/MM/yyyy");

                    TempSearchResult.DateOfExpiry = response.TransportRegistration.EffectivePeriod.EndTime;

                    TempSearchResult.Status = response.TransportRegistration.Status.Name.ToString();

                    TempSearchResult.Success = true;

                }

                if (response.MotorVehicle != null)
                {
                    TempSearchResult.ResultType = "Vehicle";
                    
                    // The mass, tare and NRTC fields in this block are copied only when
                    // GrossVehicleMass converts to more than 4500. Each Has flag is set together
                    // with its value.
                    if (response.MotorVehicle.GrossVehicleMass != null && Convert.ToInt32(response.MotorVehicle.GrossVehicleMass) > 4500)
                    {
                        TempSearchResult.HasGVM = true;
                        TempSearchResult.GVM = response.MotorVehicle.GrossVehicleMass;
                    }
                    if (response.MotorVehicle.GrossCombinationMass != null && Convert.ToInt32(response.MotorVehicle.GrossVehicleMass) > 4500)
                    {
                        TempSearchResult.HasGCM = true;
                        TempSearchResult.GCM = response.MotorVehicle.GrossCombinationMass;
                    }
                    if (response.MotorVehicle.TareWeight != null && Convert.ToInt32(response.MotorVehicle.GrossVehicleMass) > 4500)
                    {
                        TempSearchResult.HasTare = true;
                        TempSearchResult.Tare = response.MotorVehicle.TareWeight;
                    }
                    if (response.MotorVehicle.NrtcChargeCode != null && Convert.ToInt32(response.MotorVehicle.GrossVehicleMass) > 4500)
                    {
                        TempSearchResult.HasNRTC = true;
                        TempSearchResult.NRTC = response.MotorVehicle.NrtcChargeCode;
                    }

                    TempSearchResult.VINSINHINLabel = "VIN";

                    var inspectionType = "";

                    if (response.MotorVehicle.VehicleInspectionCertificate != null && response.MotorVehicle.VehicleInspectionCertificate.Length > 0)
                    {
                        // GetUpperBound(0) is Length - 1, so the last certificate in the array is
                        // used. With three certificates, index 2 is read.
                        TempSearchResult.COIEOTExpiry = response.MotorVehicle.VehicleInspectionCertificate[response.MotorVehicle.VehicleInspectionCertificate.GetUpperBound(0)].ValidityPeriod.EndTime;
                        TempSearchResult.COIExpiry = TempSearchResult.COIEOTExpiry.ToString("dd/MM/yyyy");

                        var COIResponse = response.MotorVehicle.VehicleInspectionCertificate[response.MotorVehicle.VehicleInspectionCertificate.GetUpperBound(0)];
                        if (COIResponse != null)
                        {
                            inspectionType = COIResponse.VehicleInspectionType.Code.ToString();
                        }
                    }

                    // If no certificate was read, COIEOTExpiry keeps the default DateTime, whose
                    // year is 1, so this test fails and hasCOI stays false.
                    if (TempSearchResult.COIEOTExpiry.Year > 2 && inspectionType == Constants.COI_CERTIFICATE_TYPE)
                    {
                        TempSearchResult.hasCOI = true;
                    }
                    else
                    {
                        TempSearchResult.hasCOI = false;
                    }

                    TempSearchResult.VIN = response.MotorVehicle.Vin;

                    TempSearchResult.Description = response.MotorVehicle.Description;

                    if (response.MotorVehicle.Model != null)
                    {
                        if (response.MotorVehicle.Model.VehicleModelUsage != null)
                        {
                            // LAM is the display text. IsLAM comes from the XmlSerializer
                            // Specified flag, so it shows whether the learner-approval element was
                            // present in the reply, not whether it was true.
                            TempSearchResult.LAM = response.MotorVehicle.Model.VehicleModelUsage.LearnerApproved ? "Yes" : "No";
                            TempSearchResult.IsLAM = response.MotorVehicle.Model.VehicleModelUsage.LearnerApprovedSpecified;

                        }

                    }
                    TempSearchResult.Success = true;

                }


                // A trailer's extra fields are copied only when AggregateTrailerMass converts to
                // more than 4500.
                if (response.Trailer != null)
                {
                    TempSearchResult.ResultType = "Trailer";

                    if (response.Trailer.AggregateTrailerMass != null && Convert.ToInt32(response.Trailer.AggregateTrailerMass) > 4500)
                    {
                        TempSearchResult.HasATM = true;
                        TempSearchResult.ATM = response.Trailer.AggregateTrailerMass;
                    }
                    if (response.Trailer.TareWeight != null && Convert.ToInt32(response.Trailer.AggregateTrailerMass) > 4500)
                    {
                        TempSearchResult.HasTare = true;
                        TempSearchResult.Tare = response.Trailer.TareWeight;
                    }
                    if (response.Trailer.NrtcChargeCode != null && Convert.ToInt32(response.Trailer.AggregateTrailerMass) > 4500)
                    {
                        TempSearchResult.HasNRTC = true;
                        TempSearchResult.NRTC = response.Trailer.NrtcChargeCode;
                    }

                    TempSearchResult.VINSINHINLabel = "VIN";
                    
                    var inspectionType = "";

                    if (response.Trailer.VehicleInspectionCertificate != null && response.Trailer.VehicleInspectionCertificate.Length > 0)
                    {
                        TempSearchResult.COIEOTExpiry = response.Trailer.VehicleInspectionCertificate[response.Trailer.VehicleInspectionCertificate.GetUpperBound(0)].ValidityPeriod.EndTime;
                        TempSearchResult.COIExpiry = TempSearchResult.COIEOTExpiry.ToString("dd/MM/yyyy");

                        var COIResponse = response.Trailer.VehicleInspectionCertificate[response.Trailer.VehicleInspectionCertificate.GetUpperBound(0)];
                        if (COIResponse != null)
                        {
                            inspectionType = COIResponse.VehicleInspectionType.Code.ToString();
                        }
                    }

                    // The same rule as for vehicles: there must be a real expiry year and a
                    // matching certificate type.
                    if (TempSearchResult.COIEOTExpiry.Year > 2 && inspectionType == Constants.COI_CERTIFICATE_TYPE)
                    {
                        TempSearchResult.hasCOI = true;
                       
                    }
                    else
                    {
                        TempSearchResult.hasCOI = false;
                    }

                    TempSearchResult.VIN = response.Trailer.Vin;

                    TempSearchResult.Description = response.Trailer.Description;

                    TempSearchResult.Success = true;

                }

                if (response.Vessel != null)
                {
                    // Null HIN and serial numbers are replaced with "" on the response object
                    // itself, so the comparisons below only need to handle empty strings.
                    if (response.Vessel.Hin == null)
                    {
                        response.Vessel.Hin = "";
                    }

                    if(response.Vessel.SerialNo == null)
                    {
                        response.Vessel.SerialNo = "";
                    }

                    TempSearchResult.ResultType = "Vessel";

                    if(response.Vessel.Hin != "" && response.Vessel.SerialNo != "")
                    {
                        TempSearchResult.VINSINHINLabel = "HIN/SIN";
                        // Both parts are joined with no separator, so Hin "AB" and SerialNo "12"
                        // give "AB12".
                        TempSearchResult.VIN = response.Vessel.Hin + response.Vessel.SerialNo;
                    }
                    else if(response.Vessel.Hin == "")
                    {
                        // This branch is also taken when both values are empty, which leaves VIN
                        // as "" with the label SIN.
                        TempSearchResult.VINSINHINLabel = "SIN";
                        TempSearchResult.VIN = response.Vessel.SerialNo;
                    }else
                    {
                        TempSearchResult.VINSINHINLabel = "HIN";
                        TempSearchResult.VIN = response.Vessel.Hin;
                    }

                    TempSearchResult.Description = response.Vessel.Description;

                    TempSearchResult.Success = true;
                }

                return TempSearchResult;
            }
            else
            {
                // The service's own description is shown to the user as the error message.
                var error = response.Result.Type.Description;
                return new SearchResult { Success = false, ErrorMessage = error };
            }
        }

    }
}
