/*
 * Test scene: queues unit and doll resources for one fixed resource name and waits in onLoading
 * until RuntimeData is no longer loading. It then initializes the compose view with that same ID
 * for both arguments.
 */
using UnityEngine;
using pot;

public class design_evolution_1 : SceneBase
{

	[SerializeField]
	private ui_evelution_compose	compose = default;

	protected override bool onLoad()
	{
		RuntimeData.requestLoadUnit(MstData.GetUnit(MstData.ResNameToMstID("c_r_0003")), null);
		RuntimeData.requestLoadDoll(MstData.GetUnit(MstData.ResNameToMstID("c_r_0003")), null);
		StartCoroutine(RuntimeData.loadResource());
		return base.onLoad();
	}

	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}


	protected override bool onInit()
	{
		this.compose.init(MstData.ResNameToMstID("c_r_0003"), MstData.ResNameToMstID("c_r_0003"));
		return base.onInit();
	}


}
