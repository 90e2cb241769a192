public partial class Forward_Buyer_Message
{
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
}
