namespace Micro.servicios.Aura_TEST {

    // Same AuraPortal service contract as Aura_DES; only the environment's address differs (set by the caller).
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuraPortalProcesos : Micro.servicios.Aura_DES.AuraPortalProcesos {
    }
}
