/*
 * Builds a two-line agreement dialog from a prefab and handles its taps. show instantiates the
 * prefab and fills whichever text meshes are assigned. The agreement button opens the policy page
 * in a web view, while any other tap records its control id as the result and ends the dialog.
 */
using UnityEngine;

public class AgreementDialog : CommonDialog
{
	[SerializeField] private TextMesh text_01;
	[SerializeField] private TextMesh text_02;
	[SerializeField] private Control btnAgreement;

	public static AgreementDialog show(GameObject prefab, string str1, string str2)
	{
		GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		AgreementDialog cd = obj.GetComponent<AgreementDialog>();
		if(cd.text_01 != null){
			cd.text_01.text = str1;
		}
		if(cd.text_02 != null){
			cd.text_02.text = str2;
		}
		return cd;
	}
	
	
	protected override void onStart()
	{
		btnAgreement.onTapedEvent = onShowAgreement;
		
		base.onStart();
	}
	
	protected override void onTapedEvent(Control sender, int id, int status)
	{
		// The control id is cast straight to eResult, so button ids in the prefab must match that
		// enum's values.
		_result = (eResult)id;
		_status = eStatus.end;
		
		base.onTapedEvent(sender, id, status);
	}
	
	protected void onShowAgreement(Control sender, int id, int status)
	{
		ui_root.instance.showUrl( pot.Env.wevBaseUrl + "/menu/others#policy", "利用規約" );
	}
	
}
