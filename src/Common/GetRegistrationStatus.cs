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
