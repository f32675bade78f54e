namespace lanleRa.PelroTec.Crm2011.Plugin.SConnect {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtenderType", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum ExtenderType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        form = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        detailform = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        window = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        detailwindow = 36,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        none = 99,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorDataType", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum ErrorDataType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunErrors = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidationErrors = 1,
    }
}
