namespace GARDANIA.RegoCheck.Common {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum RegistrationStatusTypeCode {
        
        /// <remarks/>
        AUTO_CANCELLED,
        
        /// <remarks/>
        CANCELLED,
        
        /// <remarks/>
        CURRENT,
        
        /// <remarks/>
        DORMANT,
        
        /// <remarks/>
        EXPIRED,
        
        /// <remarks/>
        LAPSED,
        
        /// <remarks/>
        PENDING,
        
        /// <remarks/>
        REJECTED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum RegistrationStatusTypeName {
        
        /// <remarks/>
        AUTO_CANCELLED,
        
        /// <remarks/>
        CANCELLED,
        
        /// <remarks/>
        CURRENT,
        
        /// <remarks/>
        DORMANT,
        
        /// <remarks/>
        EXPIRED,
        
        /// <remarks/>
        LAPSED,
        
        /// <remarks/>
        PENDING,
        
        /// <remarks/>
        REJECTED,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum VehicleInspectionTypeCode {
        
        /// <remarks/>
        SAFETY_INSPECTION,
        
        /// <remarks/>
        PROGRAMMED_INSPECTION,
        
        /// <remarks/>
        DEFECT_INSPECTION,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum VehicleInspectionTypeName {
        
        /// <remarks/>
        SAFETY_INSPECTION,
        
        /// <remarks/>
        PROGRAMMED_INSPECTION,
        
        /// <remarks/>
        DEFECT_INSPECTION,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum SuccessLevelTypeCode {
        
        /// <remarks/>
        I,
        
        /// <remarks/>
        W,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        S,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum SuccessLevelTypeName {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SUCCESS WITH INFO")]
        SUCCESS_WITH_INFO,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SUCCESS WITH WARNING")]
        SUCCESS_WITH_WARNING,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BUSINESS ERROR")]
        BUSINESS_ERROR,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SYSTEM ERROR")]
        SYSTEM_ERROR,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum PlateRegistrationTypeCode {
        
        /// <remarks/>
        TPLA,
        
        /// <remarks/>
        DPLA,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum PlateRegistrationTypeName {
        
        /// <remarks/>
        TRAILER_TRADE_PLATE,
        
        /// <remarks/>
        DEALER_PLATE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum RegistrationPublicStatusTypeCode {
        
        /// <remarks/>
        EXPIRED,
        
        /// <remarks/>
        NOT_REGISTERED,
        
        /// <remarks/>
        REGISTERED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum RegistrationPublicStatusTypeName {
        
        /// <remarks/>
        EXPIRED,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NOT REGISTERED")]
        NOT_REGISTERED,
        
        /// <remarks/>
        REGISTERED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum ServiceResultDetailTypeCode {
        
        /// <remarks/>
        VALIDATION,
        
        /// <remarks/>
        ADDITIONAL_DETAIL,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public enum ServiceResultDetailTypeName {
        
        /// <remarks/>
        VALIDATION,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADDITIONAL DETAIL")]
        ADDITIONAL_DETAIL,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    [System.Xml.Serialization.XmlRootAttribute("GetRegistrationStatusResponse")]
    public partial class GetRegistrationStatusResponse : ServiceResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TransportRegistration TransportRegistration { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MotorVehicle MotorVehicle { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Trailer Trailer { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Vessel Vessel { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class ServiceResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult Result { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class ServiceResult {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessLevelType SuccessLevelType { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResultDetailType Type { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class SuccessLevelType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessLevelTypeCode Code { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class ServiceResultDetailType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class TransportRegistration {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TransportPlateNo PlateNo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PurposeOfUseType PurposeOfUse { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Period EffectivePeriod { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RegistrationPublicStatusType Status { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class TransportPlateNo : DomainEntity {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PlateNo { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class DomainEntity {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class PurposeOfUseType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class Period {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime EndTime { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class RegistrationPublicStatusType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class MotorVehicle {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Vin { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GrossVehicleMass { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GrossCombinationMass { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TareWeight { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NrtcChargeCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VehicleInspectionCertificate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VehicleInspectionCertificate[] VehicleInspectionCertificate { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VehicleModel Model { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class VehicleInspectionCertificate {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VehicleInspectionType VehicleInspectionType { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Period ValidityPeriod { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class VehicleInspectionType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VehicleInspectionTypeCode Code { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class VehicleModel {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VehicleModelUsage VehicleModelUsage { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class VehicleModelUsage {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool LearnerApproved { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LearnerApprovedSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class Trailer {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Vin { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AggregateTrailerMass { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TareWeight { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NrtcChargeCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VehicleInspectionCertificate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VehicleInspectionCertificate[] VehicleInspectionCertificate { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/response/")]
    public partial class Vessel {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Hin { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerialNo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/request/")]
    public partial class ServiceRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/request/")]
    public partial class GetRegistrationStatusRequest : ServiceRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class executeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/", Order=0)]
        public GARDANIA.RegoCheck.Common.GetRegistrationStatusRequest GetRegistrationStatusexecuteRequest1;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class executeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/", Order=0)]
        public GARDANIA.RegoCheck.Common.GetRegistrationStatusResponse GetRegistrationStatusexecuteResponse1;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://agency.example/srvc/getregistrationstatus/v3_0/", ConfigurationName="GetRegistrationStatus")]
    public interface GetRegistrationStatus {
        
        // CODEGEN: Generating message contract since element name request from namespace http://agency.example/srvc/getregistrationstatus/v3_0/request/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServiceRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportPlateNo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DomainEntity))]
        executeResponse execute(executeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<executeResponse> executeAsync(executeRequest request);
    }
}
