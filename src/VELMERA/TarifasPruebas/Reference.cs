namespace Micro.servicios.VELMERA.TarifasPruebas {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Servicio", Namespace="http://schemas.datacontract.org/2004/07/WCF_ServiciosEmpresas")]
    [System.SerializableAttribute()]
    public class Servicio : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descripcionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idArticuloField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idMonedaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal impuestoIVAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal montoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal porcenAdminField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal porcenTarjetaField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                if ((object.ReferenceEquals(this.descripcionField, value) != true)) {
                    this.descripcionField = value;
                    this.RaisePropertyChanged("descripcion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int idArticulo {
            get {
                return this.idArticuloField;
            }
            set {
                if ((this.idArticuloField.Equals(value) != true)) {
                    this.idArticuloField = value;
                    this.RaisePropertyChanged("idArticulo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int idMoneda {
            get {
                return this.idMonedaField;
            }
            set {
                if ((this.idMonedaField.Equals(value) != true)) {
                    this.idMonedaField = value;
                    this.RaisePropertyChanged("idMoneda");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal impuestoIVA {
            get {
                return this.impuestoIVAField;
            }
            set {
                if ((this.impuestoIVAField.Equals(value) != true)) {
                    this.impuestoIVAField = value;
                    this.RaisePropertyChanged("impuestoIVA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal monto {
            get {
                return this.montoField;
            }
            set {
                if ((this.montoField.Equals(value) != true)) {
                    this.montoField = value;
                    this.RaisePropertyChanged("monto");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal porcenAdmin
        {
            get
            {
                return this.porcenAdminField;
            }
            set
            {
                if ((this.porcenAdminField.Equals(value) != true))
                {
                    this.porcenAdminField = value;
                    this.RaisePropertyChanged("porcenAdmin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal porcenTarjeta
        {
            get
            {
                return this.porcenTarjetaField;
            }
            set
            {
                if ((this.porcenTarjetaField.Equals(value) != true))
                {
                    this.porcenTarjetaField = value;
                    this.RaisePropertyChanged("porcenTarjeta");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "VELMERA.TarifasPruebas.IServicioEmpresa")]
    public interface IServicioEmpresa
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IServicioEmpresa/getServiciosEmpresas", ReplyAction = "http://tempuri.org/IServicioEmpresa/getServiciosEmpresasResponse")]
        Micro.servicios.VELMERA.TarifasPruebas.Servicio[] getServiciosEmpresas(int idInstitucion);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IServicioEmpresa/getServiciosEmpresas", ReplyAction = "http://tempuri.org/IServicioEmpresa/getServiciosEmpresasResponse")]
        System.Threading.Tasks.Task<Micro.servicios.VELMERA.TarifasPruebas.Servicio[]> getServiciosEmpresasAsync(int idInstitucion);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IServicioEmpresa/getServicio", ReplyAction = "http://tempuri.org/IServicioEmpresa/getServicioResponse")]
        Micro.servicios.VELMERA.TarifasPruebas.Servicio[] getServicio(int idInstitucion, int idArticulo);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IServicioEmpresa/getServicio", ReplyAction = "http://tempuri.org/IServicioEmpresa/getServicioResponse")]
        System.Threading.Tasks.Task<Micro.servicios.VELMERA.TarifasPruebas.Servicio[]> getServicioAsync(int idInstitucion, int idArticulo);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IServicioEmpresaChannel : Micro.servicios.VELMERA.TarifasPruebas.IServicioEmpresa, System.ServiceModel.IClientChannel
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServicioEmpresaClient : System.ServiceModel.ClientBase<Micro.servicios.VELMERA.TarifasPruebas.IServicioEmpresa>, Micro.servicios.VELMERA.TarifasPruebas.IServicioEmpresa
    {

        public ServicioEmpresaClient()
        {
        }

        public ServicioEmpresaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public ServicioEmpresaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServicioEmpresaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServicioEmpresaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public Micro.servicios.VELMERA.TarifasPruebas.Servicio[] getServiciosEmpresas(int idInstitucion)
        {
            return base.Channel.getServiciosEmpresas(idInstitucion);
        }

        public System.Threading.Tasks.Task<Micro.servicios.VELMERA.TarifasPruebas.Servicio[]> getServiciosEmpresasAsync(int idInstitucion)
        {
            return base.Channel.getServiciosEmpresasAsync(idInstitucion);
        }

        public Micro.servicios.VELMERA.TarifasPruebas.Servicio[] getServicio(int idInstitucion, int idArticulo)
        {
            return base.Channel.getServicio(idInstitucion, idArticulo);
        }

        public System.Threading.Tasks.Task<Micro.servicios.VELMERA.TarifasPruebas.Servicio[]> getServicioAsync(int idInstitucion, int idArticulo)
        {
            return base.Channel.getServicioAsync(idInstitucion, idArticulo);
        }
    }
}
