/*
 * Holds the string constants the game passes to Unity's Social API and Google Play Games. These
 * are the leaderboard IDs, the PlayerPrefs keys for stored achievement progress, and the
 * achievement IDs. The achievement IDs are grouped under Portuguese banner comments, roughly by
 * the event that reports them from AchievimentManager or the GlobalValues speed setter.
 */
using GooglePlayGames;

public class GameIds
{
	/// <summary>
	/// MainMenu posts scores to this leaderboard and opens it.
	/// </summary>
	public const string LEADERBOARD_HIGH_SCORE_ID = "LEADERBOARD_ID_PLACEHOLDER_HIGH_SCORE";
	public const string LEADERBOARD_BIGGEST_TIME_ID = "LEADERBOARD_ID_PLACEHOLDER_BIGGEST_TIME";

	/// <summary>
	/// Keys for values kept in PlayerPrefs between sessions. AchievimentManager stores PLAYED_TIME
	/// as seconds below a minute and PLAYER_SCORE as points below five.
	/// </summary>
	public class AchievementsPlayerPrefs
	{
		public const string PLAYED_TIME = "played_time";
		public const string PLAYER_SCORE = "player_score";
		public const string LIFE_COUNT = "total_lifes";
		public const string FASTER_COUNT = "faster_count";
	}

	public class Achievements
	{
		/*****************************************
			TEMPO TOTAL DE JOGO
		*****************************************/
		public const string MARCOS_INICIANTE = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_INICIANTE";
		/// <summary>
		/// This constant and its neighbours are each incremented by the same whole-minute count in
		/// AchievimentManager.IncreasePlayedTime, which LifeManager calls when the last life is
		/// lost.
		/// </summary>
		public const string MARCOS_EXPERIENTE = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_EXPERIENTE";
		public const string MARCOS_VEIO = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_VEIO";
		
		/*****************************************
			VELOCIDADE ALTA
		*****************************************/
		public const string TACALE_PAU = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PAU";
		/// <summary>
		/// The three TACALE_PAU tiers unlock in the GlobalValues speed setter after the speed holds
		/// the normal cap of 75 for 5, 10 and 15 seconds. MAZAH_MARCO_VEIO unlocks on reaching the
		/// boosted cap of 99.
		/// </summary>
		public const string TACALE_PAU_2x = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PAU_2x";
		public const string TACALE_PAU_3x = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PAU_3x";
		public const string MAZAH_MARCO_VEIO = "ACHIEVEMENT_ID_PLACEHOLDER_MAZAH_MARCO_VEIO";

		/*****************************************
			PONTUAÇÃO
		*****************************************/
		public const string TACALE_PONTO = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PONTO";
		/// <summary>
		/// The three TACALE_PONTO tiers unlock in AchievimentManager.IncreasePlayerPoints when a
		/// single score reaches 300, 750 and 1500.
		/// </summary>
		public const string TACALE_PONTO_2x = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PONTO_2x";
		public const string TACALE_PONTO_3x = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PONTO_3x";

		/// <summary>
		/// These three are incremental and gain one step per five points scored, through
		/// IncreaseIncrementalPlayerPoints.
		/// </summary>
		public const string FAZ_PONTO_COM_ESSE_CARRINHO_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_FAZ_PONTO_COM_ESSE_CARRINHO_MARCOS";
		public const string FAZ_MAIS_PONTO_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_FAZ_MAIS_PONTO_MARCOS";
		public const string MAZAH_QUE_PONTARADA_MARCO_VEIO = "ACHIEVEMENT_ID_PLACEHOLDER_MAZAH_QUE_PONTARADA_MARCO_VEIO";
		/// <summary>
		/// Unlocked in the GlobalValues speed setter whenever the speed goes above 75.
		/// </summary>
		public const string TACALE_PAU_NESSE_CARRINHO_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_TACALE_PAU_NESSE_CARRINHO_MARCOS";
		/// <summary>
		/// BOA, OTIMO and DMAIS unlock 5, 10 and 15 seconds after the first time in a match that
		/// the speed reaches the normal cap, while it is still at the cap.
		/// </summary>
		public const string BOA_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_BOA_MARCOS";
		public const string OTIMO_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_OTIMO_MARCOS";
		public const string DMAIS_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_DMAIS_MARCOS";

		/*****************************************
			ACUMULADO 
		*****************************************/
		public const string MARCOS_PERSISTENCE = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_PERSISTENCE";
		public const string MARCOS_SOBREVIVENTE = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_SOBREVIVENTE";
		public const string MARCOS_IMORTAL = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_IMORTAL";
		/// <summary>
		/// These three gain one per AchievimentManager.VerifyFasterAchievements call, as the three
		/// above do per VerifyLifeAchievements call.
		/// </summary>
		public const string EMPURRA_COM_O_PE = "ACHIEVEMENT_ID_PLACEHOLDER_EMPURRA_COM_O_PE";
		public const string DESCENDO_MAIS_RAPIDO = "ACHIEVEMENT_ID_PLACEHOLDER_DESCENDO_MAIS_RAPIDO";
		public const string LOUCURA_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_LOUCURA_MARCOS";
		

		/*****************************************
			DESVIA DE X PEDRAS
		*****************************************/
		public const string CONTINUA_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_CONTINUA_MARCOS";
		/// <summary>
		/// Like the constant above, this one and the next unlock when GlobalValues.collisionStones
		/// equals 5, 10 and 15, in that order.
		/// </summary>
		public const string NAO_DESISTE_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_NAO_DESISTE_MARCOS";
		public const string NAO_DEIXA_ACABA_MARCOS = "ACHIEVEMENT_ID_PLACEHOLDER_NAO_DEIXA_ACABA_MARCOS";


		/*****************************************
			ACUMULADO DE PONTAR PEDRA
		*****************************************/
		public const string MARCOS_RESISTENTE = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_RESISTENTE";
		/// <summary>
		/// This constant and its neighbours gain one on every VerifyCollisionStones call.
		/// </summary>
		public const string MARCOS_DURAO = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_DURAO";
		public const string MARCOS_INVENSIVEL = "ACHIEVEMENT_ID_PLACEHOLDER_MARCOS_INVENSIVEL";

	}
}
