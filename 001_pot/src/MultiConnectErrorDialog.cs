/*
 * Shows a connection or matching error popup whose layout depends on a DialogType. Show
 * instantiates the prefab at the origin and calls SetLayout. SetLayout turns on one of three
 * button groups and fills the title and body from library text keys. It then rebuilds the
 * inherited buttons list from the group it has just shown.
 */
using UnityEngine;

public class MultiConnectErrorDialog : CommonDialog
{
	private const string ConnectErrorTitleLabel = "dt5501t";
	private const string MatchingErrorTitleLabel = "dt5601t";
	private const string ConnectErrorHostTextLabel = "dt5502";
	private const string NotEnoughPlayerTextLabel = "dt5601";
	private const string ConnectErrorClientTextLabel = "dt5503";

	[SerializeField]
	private GameObject _hostConnectErrorButtonGroup;

	[SerializeField]
	private GameObject _hostMatchingErrorButtonGroup;

	[SerializeField]
	private GameObject _clientConnectErrorButtonGroup;

	public enum DialogType
	{
		HostConnectError,
		HostMatchingError,
		ClientConnectError,
	}

	public static MultiConnectErrorDialog Show(GameObject prefab, DialogType type)
	{
		var obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		var script = obj.GetComponent<MultiConnectErrorDialog>();
		script.SetLayout(type);
		return script;
	}

	public void SetLayout(DialogType type)
	{
		// Exactly one group is active afterwards; activating it before the search below matters
		// because GetComponentsInChildren skips inactive objects by default.
		_hostConnectErrorButtonGroup.SetActive(type == DialogType.HostConnectError);
		_hostMatchingErrorButtonGroup.SetActive(type == DialogType.HostMatchingError);
		_clientConnectErrorButtonGroup.SetActive(type == DialogType.ClientConnectError);

		if(ValueText != null)
			ValueText.text = GetText(type);

		if(title_label != null)
		title_label.text = GetTitleText(type);

		// Clearing first keeps buttons from an earlier layout out of the list when SetLayout is
		// called again.
		buttons.Clear();

		TextButton[] targets = null;
		switch(type)
		{
			// ホスト側通信エラー
			case DialogType.HostConnectError:
				targets = _hostConnectErrorButtonGroup.GetComponentsInChildren<TextButton>();
				break;

			// ホスト側相手見つからない
			case DialogType.HostMatchingError:
				targets = _hostMatchingErrorButtonGroup.GetComponentsInChildren<TextButton>();
				break;
			// 参加側通信エラー
			case DialogType.ClientConnectError:
				targets = _clientConnectErrorButtonGroup.GetComponentsInChildren<TextButton>();
				break;
		}

		buttons.AddRange(targets);
	}

	private string GetTitleText(DialogType type)
	{
		// Only the matching error has its own title; both connect errors share one.
		if(type == DialogType.HostMatchingError)
		{
			return pot.MstData.LibraryTextData[MatchingErrorTitleLabel];
		}

		return pot.MstData.LibraryTextData[ConnectErrorTitleLabel];
	}

	private string GetText(DialogType type)
	{
		switch(type)
		{
			// ホスト側通信エラー
			case DialogType.HostConnectError:
				return pot.MstData.LibraryTextData[ConnectErrorHostTextLabel];

			// ホスト側相手見つからない
			case DialogType.HostMatchingError:
				return pot.MstData.LibraryTextData[NotEnoughPlayerTextLabel];

			// 参加側通信エラー
			case DialogType.ClientConnectError:
				return pot.MstData.LibraryTextData[ConnectErrorClientTextLabel];
		}

		// Reached only for a value outside the three listed types.
		return null;
	}
}
