namespace Micro.servicios.VELMERA.PagosSinpePruebas {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Solicitud", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Servicios")]
    [System.SerializableAttribute()]
    public class Solicitud : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AdaChkNumberSINPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorreoNotificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionTransaccionSINPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Micro.servicios.VELMERA.PagosSinpePruebas.DetalleSolicitud[] DetallesSolicitudField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Micro.servicios.VELMERA.PagosSinpePruebas.ConstantesTipoServicio IdTipoServicioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentificacionDestinoSINPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentificacionEmpresaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentificacionUsuarioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreEmpresaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreUsuarioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumeroCuentaField;
        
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
        public int AdaChkNumberSINPE {
            get {
                return this.AdaChkNumberSINPEField;
            }
            set {
                if ((this.AdaChkNumberSINPEField.Equals(value) != true)) {
                    this.AdaChkNumberSINPEField = value;
                    this.RaisePropertyChanged("AdaChkNumberSINPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CorreoNotificacion {
            get {
                return this.CorreoNotificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.CorreoNotificacionField, value) != true)) {
                    this.CorreoNotificacionField = value;
                    this.RaisePropertyChanged("CorreoNotificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescripcionTransaccionSINPE {
            get {
                return this.DescripcionTransaccionSINPEField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionTransaccionSINPEField, value) != true)) {
                    this.DescripcionTransaccionSINPEField = value;
                    this.RaisePropertyChanged("DescripcionTransaccionSINPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Micro.servicios.VELMERA.PagosSinpePruebas.DetalleSolicitud[] DetallesSolicitud {
            get {
                return this.DetallesSolicitudField;
            }
            set {
                if ((object.ReferenceEquals(this.DetallesSolicitudField, value) != true)) {
                    this.DetallesSolicitudField = value;
                    this.RaisePropertyChanged("DetallesSolicitud");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Documento {
            get {
                return this.DocumentoField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentoField, value) != true)) {
                    this.DocumentoField = value;
                    this.RaisePropertyChanged("Documento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Micro.servicios.VELMERA.PagosSinpePruebas.ConstantesTipoServicio IdTipoServicio {
            get {
                return this.IdTipoServicioField;
            }
            set {
                if ((this.IdTipoServicioField.Equals(value) != true)) {
                    this.IdTipoServicioField = value;
                    this.RaisePropertyChanged("IdTipoServicio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificacionDestinoSINPE {
            get {
                return this.IdentificacionDestinoSINPEField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentificacionDestinoSINPEField, value) != true)) {
                    this.IdentificacionDestinoSINPEField = value;
                    this.RaisePropertyChanged("IdentificacionDestinoSINPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificacionEmpresa {
            get {
                return this.IdentificacionEmpresaField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentificacionEmpresaField, value) != true)) {
                    this.IdentificacionEmpresaField = value;
                    this.RaisePropertyChanged("IdentificacionEmpresa");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificacionUsuario {
            get {
                return this.IdentificacionUsuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentificacionUsuarioField, value) != true)) {
                    this.IdentificacionUsuarioField = value;
                    this.RaisePropertyChanged("IdentificacionUsuario");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreEmpresa {
            get {
                return this.NombreEmpresaField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreEmpresaField, value) != true)) {
                    this.NombreEmpresaField = value;
                    this.RaisePropertyChanged("NombreEmpresa");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreUsuario {
            get {
                return this.NombreUsuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreUsuarioField, value) != true)) {
                    this.NombreUsuarioField = value;
                    this.RaisePropertyChanged("NombreUsuario");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumeroCuenta {
            get {
                return this.NumeroCuentaField;
            }
            set {
                if ((object.ReferenceEquals(this.NumeroCuentaField, value) != true)) {
                    this.NumeroCuentaField = value;
                    this.RaisePropertyChanged("NumeroCuenta");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetalleSolicitud", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Servicios")]
    [System.SerializableAttribute()]
    public class DetalleSolicitud : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionArticuloField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdArticuloField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdInstitucionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdSistemaVelmeraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Micro.servicios.VELMERA.PagosSinpePruebas.ConstantesTipoMoneda IdTipoMonedaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MontoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MontoCostoAdministrativoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MontoCostoTarjetaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MontoSinIVAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PorcentajeCostoAdministrativoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PorcentajeCostoTarjetaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PorcentajeIVAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PrecioField;
        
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
        public int Cantidad {
            get {
                return this.CantidadField;
            }
            set {
                if ((this.CantidadField.Equals(value) != true)) {
                    this.CantidadField = value;
                    this.RaisePropertyChanged("Cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescripcionArticulo {
            get {
                return this.DescripcionArticuloField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionArticuloField, value) != true)) {
                    this.DescripcionArticuloField = value;
                    this.RaisePropertyChanged("DescripcionArticulo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdArticulo {
            get {
                return this.IdArticuloField;
            }
            set {
                if ((object.ReferenceEquals(this.IdArticuloField, value) != true)) {
                    this.IdArticuloField = value;
                    this.RaisePropertyChanged("IdArticulo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdInstitucion {
            get {
                return this.IdInstitucionField;
            }
            set {
                if ((this.IdInstitucionField.Equals(value) != true)) {
                    this.IdInstitucionField = value;
                    this.RaisePropertyChanged("IdInstitucion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdSistemaVelmera {
            get {
                return this.IdSistemaVelmeraField;
            }
            set {
                if ((this.IdSistemaVelmeraField.Equals(value) != true)) {
                    this.IdSistemaVelmeraField = value;
                    this.RaisePropertyChanged("IdSistemaVelmera");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Micro.servicios.VELMERA.PagosSinpePruebas.ConstantesTipoMoneda IdTipoMoneda {
            get {
                return this.IdTipoMonedaField;
            }
            set {
                if ((this.IdTipoMonedaField.Equals(value) != true)) {
                    this.IdTipoMonedaField = value;
                    this.RaisePropertyChanged("IdTipoMoneda");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Monto {
            get {
                return this.MontoField;
            }
            set {
                if ((this.MontoField.Equals(value) != true)) {
                    this.MontoField = value;
                    this.RaisePropertyChanged("Monto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MontoCostoAdministrativo {
            get {
                return this.MontoCostoAdministrativoField;
            }
            set {
                if ((this.MontoCostoAdministrativoField.Equals(value) != true)) {
                    this.MontoCostoAdministrativoField = value;
                    this.RaisePropertyChanged("MontoCostoAdministrativo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MontoCostoTarjeta {
            get {
                return this.MontoCostoTarjetaField;
            }
            set {
                if ((this.MontoCostoTarjetaField.Equals(value) != true)) {
                    this.MontoCostoTarjetaField = value;
                    this.RaisePropertyChanged("MontoCostoTarjeta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MontoSinIVA {
            get {
                return this.MontoSinIVAField;
            }
            set {
                if ((this.MontoSinIVAField.Equals(value) != true)) {
                    this.MontoSinIVAField = value;
                    this.RaisePropertyChanged("MontoSinIVA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PorcentajeCostoAdministrativo {
            get {
                return this.PorcentajeCostoAdministrativoField;
            }
            set {
                if ((this.PorcentajeCostoAdministrativoField.Equals(value) != true)) {
                    this.PorcentajeCostoAdministrativoField = value;
                    this.RaisePropertyChanged("PorcentajeCostoAdministrativo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PorcentajeCostoTarjeta {
            get {
                return this.PorcentajeCostoTarjetaField;
            }
            set {
                if ((this.PorcentajeCostoTarjetaField.Equals(value) != true)) {
                    this.PorcentajeCostoTarjetaField = value;
                    this.RaisePropertyChanged("PorcentajeCostoTarjeta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PorcentajeIVA {
            get {
                return this.PorcentajeIVAField;
            }
            set {
                if ((this.PorcentajeIVAField.Equals(value) != true)) {
                    this.PorcentajeIVAField = value;
                    this.RaisePropertyChanged("PorcentajeIVA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Precio {
            get {
                return this.PrecioField;
            }
            set {
                if ((this.PrecioField.Equals(value) != true)) {
                    this.PrecioField = value;
                    this.RaisePropertyChanged("Precio");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentificadorSolicitud", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Servicios")]
    [System.SerializableAttribute()]
    public class IdentificadorSolicitud : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionResultadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdTramitePagoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResultadoField;
        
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
        public string DescripcionResultado {
            get {
                return this.DescripcionResultadoField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionResultadoField, value) != true)) {
                    this.DescripcionResultadoField = value;
                    this.RaisePropertyChanged("DescripcionResultado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdTramitePago {
            get {
                return this.IdTramitePagoField;
            }
            set {
                if ((this.IdTramitePagoField.Equals(value) != true)) {
                    this.IdTramitePagoField = value;
                    this.RaisePropertyChanged("IdTramitePago");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resultado {
            get {
                return this.ResultadoField;
            }
            set {
                if ((this.ResultadoField.Equals(value) != true)) {
                    this.ResultadoField = value;
                    this.RaisePropertyChanged("Resultado");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EstadoSolicitud", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Servicios")]
    [System.SerializableAttribute()]
    public class EstadoSolicitud : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionResultadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResultadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Micro.servicios.VELMERA.PagosSinpePruebas.TramitePago TramitePagoField;
        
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
        public string DescripcionResultado {
            get {
                return this.DescripcionResultadoField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionResultadoField, value) != true)) {
                    this.DescripcionResultadoField = value;
                    this.RaisePropertyChanged("DescripcionResultado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resultado {
            get {
                return this.ResultadoField;
            }
            set {
                if ((this.ResultadoField.Equals(value) != true)) {
                    this.ResultadoField = value;
                    this.RaisePropertyChanged("Resultado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Micro.servicios.VELMERA.PagosSinpePruebas.TramitePago TramitePago {
            get {
                return this.TramitePagoField;
            }
            set {
                if ((object.ReferenceEquals(this.TramitePagoField, value) != true)) {
                    this.TramitePagoField = value;
                    this.RaisePropertyChanged("TramitePago");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConstantesTipoServicio", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Constantes")]
    public enum ConstantesTipoServicio : int {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConstantesTipoMoneda", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Constantes")]
    public enum ConstantesTipoMoneda : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CRC = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USD = 2,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TramitePago", Namespace="http://schemas.datacontract.org/2004/07/PagosSINPE.Entidades.Servicios")]
    [System.SerializableAttribute()]
    public class TramitePago : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="VELMERA.PagosSinpePruebas.IPagosSINPEServicio")]
    public interface IPagosSINPEServicio {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPagosSINPEServicio/ObtenerTipoCambio", ReplyAction="http://tempuri.org/IPagosSINPEServicio/ObtenerTipoCambioResponse")]
        decimal ObtenerTipoCambio(Micro.servicios.VELMERA.PagosSinpePruebas.ConstantesTipoMoneda moneda);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IPagosSINPEServicioChannel : Micro.servicios.VELMERA.PagosSinpePruebas.IPagosSINPEServicio, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PagosSINPEServicioClient : System.ServiceModel.ClientBase<Micro.servicios.VELMERA.PagosSinpePruebas.IPagosSINPEServicio>, Micro.servicios.VELMERA.PagosSinpePruebas.IPagosSINPEServicio {
        
        public PagosSINPEServicioClient() {
        }
        
        public decimal ObtenerTipoCambio(Micro.servicios.VELMERA.PagosSinpePruebas.ConstantesTipoMoneda moneda) {
            return base.Channel.ObtenerTipoCambio(moneda);
        }
    }
}
