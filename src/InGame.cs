/*
 * Sets up the in-game scene. OnInit reads the current level, creates the shared models and the
 * piece container, registers controllers and views, and declares the states with the transitions
 * allowed between them. Start then enters Standby, and the public methods let other code use or
 * buy powerups and leave through the Quite state.
 */
using UnityEngine;
using Garlalor;
using Garlalor.Utils;

public class InGame : GenericSceneElement<InGame, InGameState>
{
	#region Field

	[SerializeField]
	public GameStage GameStage;

	[SerializeField]
	public InGameCameraController CameraController;

	[SerializeField]
	private Animator _shopAnimator;

	#endregion

	#region Property

	public InGameModel Model
	{
		get;
		private set;
	}

	public InGameWordControlModel WordModel
	{
		get;
		private set;
	}

	public SexangleContainer SexangleContainer
	{
		get;
		private set;
	}

	#endregion

	#region Method

	protected override void OnInit(object data)
	{
		// GameStage's handlers read Model, WordModel and SexangleContainer through Context, and
		// all three are set here.
		var currentLevel = Singleton<App>.Instance.Model.CurrentLevelData;
		WordModel = new InGameWordControlModel();
		Model = new InGameModel(currentLevel);
		SexangleContainer = new SexangleContainer();
		Controllers.Add(GetComponent<InGameStateUpdater>());
		Controllers.Add(GetComponent<InGamePowerupController>());
		Controllers.Add(GetComponent<InGameWordPositionHandler>());
		Controllers.Add(GetComponent<InGameLevelLoader>());
		Controllers.Add(GetComponent<InGameSlideController>());
		Controllers.Add(GameStage);
		// The serialized camera reference is replaced by the component on this same object.
		CameraController = GetComponent<InGameCameraController>();
		Controllers.Add(CameraController);
		Views.Add(GetComponentInChildren<InGamePlayingUI>(true));
		Views.Add(GetComponentInChildren<InGameEndUI>(true));
		Views.Add(GetComponentInChildren<InGameLatterView>(true));
		Views.Add(GetComponentInChildren<InGameSlideUI>(true));
		Views.Add(GetComponentInChildren<InGameControlTutorialUI>(true));
		Views.Add(GetComponentInChildren<InGamePowerupTutorialUI>(true));
		Views.Add(GetComponentInChildren<InGameShopUI>(true));

		Views.Add(GetComponent<InGameAnim>());
		Views.Add(GetComponent<InGameAudio>());
		AddState(new InGameStandbyState(), InGameState.Standby);
		AddState(new InGamePlayingState(), InGameState.Playing);
		AddState(new InGameSlideState(), InGameState.Slide);
		AddState(new InGameAppleState(), InGameState.Biscuit);
		AddState(new InGameLeafState(), InGameState.Candy);
		AddState(new InGameIceCreamState(), InGameState.IceCream);
		AddState(new InGameEndState(), InGameState.End);
		AddState(new InGameQuitState(), InGameState.Quite);
		// Standby can only move to Playing, and Playing can reach every state except Standby.
		// Apple and Leaf go back to Playing or Quite, IceCream goes back to Playing or to Slide,
		// and End returns to Standby or Quite.
		AddStateTransition<InGameStandbyState, InGamePlayingState>();
		AddStateTransition<InGamePlayingState, InGameSlideState>();
		AddStateTransition<InGamePlayingState, InGameQuitState>();
		AddStateTransition<InGameSlideState, InGamePlayingState>();
		AddStateTransition<InGameSlideState, InGameQuitState>();
		AddStateTransition<InGamePlayingState, InGameEndState>();
		AddStateTransition<InGamePlayingState, InGameAppleState>();
		AddStateTransition<InGamePlayingState, InGameLeafState>();
		AddStateTransition<InGamePlayingState, InGameIceCreamState>();
		AddStateTransition<InGameAppleState, InGamePlayingState>();
		AddStateTransition<InGameAppleState, InGameQuitState>();
		AddStateTransition<InGameLeafState, InGamePlayingState>();
		AddStateTransition<InGameLeafState, InGameQuitState>();
		AddStateTransition<InGameIceCreamState, InGamePlayingState>();
		AddStateTransition<InGameIceCreamState, InGameSlideState>();
		AddStateTransition<InGameEndState, InGameStandbyState>();
		AddStateTransition<InGameEndState, InGameQuitState>();
	}

	public void UsePowerup(PowerupItem item)
	{
		// Relies on InGamePowerupController having been registered in OnInit.
		GetController<InGamePowerupController>().UsePowerup(item);
	}

	public void ReturnHome()
	{
		// Pass or fail is always reported first. Only the end report is skipped while the manager
		// reports quitting, and the switch to Quite happens either way.
		MonoSingleton<TianTiManager>.Instance.OnPassFail(Model.WhetherToPassTheCurrentLevel);
		if (!MonoSingleton<TianTiManager>.IsQuiting)
		{
			MonoSingleton<TianTiManager>.Instance.OnSubEnd(Singleton<App>.Instance.Model.CurrentLevelData.ID.ToString());
		}

		StateModel.CurrentState = InGameState.Quite;
	}

	void Start()
	{
		// Standby is entered only once the basic scene has loaded. The start report reads Model,
		// so it depends on OnInit having set it.
		if (Singleton<App>.Instance.SceneManager.BasicSceneLoaded)
		{
			StateModel.CurrentState = InGameState.Standby;
		}
		MonoSingleton<TianTiManager>.Instance.OnSubStart(Model.CurrentLevelData.ID.ToString());
	}

	public void BuyPowerup(PowerupType type)
	{
		var item = ScriptableConfigGroup<PowerupData, PowerupStore>.Instance.GetItemByType(type);
		// Buying needs at least the price, e.g. 100 coins buys a 100-coin item and leaves 0, while
		// 99 coins shows the floating message and logs a warning instead.
		if (Singleton<App>.Instance.Model.OwnCoin >= item.Data.Price)
		{
			Singleton<App>.Instance.Model.OwnCoin -= item.Data.Price;
			item.BuyPowerupOne();
			// Plays the shop animator state named after the powerup type, from its start on layer
			// 0.
			_shopAnimator.Play(type.ToString(), 0, 0);
		}
		else
		{
			MonoSingleton<FloatingWindow>.Instance.Show("没有足够的金币！");
			Debug.LogWarning("You have not enough coin!");
			Debug.Log(type);
		}

	}

	#endregion
}
