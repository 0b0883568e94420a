/// <summary>
/// The mission that a level plays, set on its MissionAI.
/// </summary>
public enum Mission {
	Mission1,
	Mission2,
	Mission3
}
