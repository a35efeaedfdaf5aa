/*
 * Wraps a sale dialog. setValue writes the value into a library text format, Init passes the units
 * to the acquire pane with false, and destroy forwards to the dialog.
 */
using UnityEngine;
using pot;

public class DollSaleDialog : MonoBehaviour
{
    [SerializeField]
    private SaleUnitPane unitAcquire;
    [SerializeField]
    private SaleDialog dialog;
    [SerializeField]
    public TextMesh doll_Sale_text;
    public SaleDialog Dialog {
		get { return dialog; }
		set { dialog = value; }
	}
    public void setValue(int value)
    {
        doll_Sale_text.text = string.Format(MstData.LibraryTextData["dt1701"], value);
	}

    public void Init(System.Collections.Generic.List<UsrUnitData> unit)
    {
        unitAcquire.Init(unit, false);
    }

    public void destroy() 
    {
        dialog.destroy();
    }
}
