/// <summary>
/// Tutorial step numbers of the old tutorial quests, as UsrData.tutolialStep takes them; END is
/// the first step past the tutorial (isTutorial is false above 7).
/// </summary>
public static class Status {
	public static class tutorial_quest_enum {
		public const int QUEST_3 = 3;
		public const int QUEST_5 = 5;
		public const int END = 8;
	}
}
