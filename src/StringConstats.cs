/*
 * Supplies localized UI text. Each static property reads LanguagePrefs.gs_iLanguageType on every
 * get and switches on it to pick one string, so a language change shows up on the next read
 * without any reset step. Indexes 0 to 10 have their own cases in most properties, and any other
 * value takes the default branch. Nothing is cached. Callers such as ScaleObject copy the result
 * into Text components, so shown text only changes when they read again.
 */
using UnityEngine;

/// <summary>
/// Has no fields or instance members; every member is a static getter.
/// </summary>
public class StringConstats  {


	#region setting words

	/// <summary>
	/// Case 0 returns upper-case text while the default returns mixed case, so an index outside 0
	/// to 10 shows a differently styled English label.
	/// </summary>
	public static string  gstr_pVibrationOn 
	{
		get
		{
			// Every path through the switch assigns a new value, so this initial text is never
			// returned.
			string _strVibrationOn = "VIBRATIONS ON";
			
			// The switch is on an int, so any value outside 0 to 10, including a negative one,
			// takes the default branch.
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strVibrationOn = "VIBRATION ON";
				break;

			case 1: //Dutch
				_strVibrationOn = "VIBRATION AN";
				break;

			case 2: //French
				_strVibrationOn = "VIBRATION MARCHE";
				break;

			case 3: //German
				_strVibrationOn = "VIBRATION AN";
				break;

			case 4: //Korean
				_strVibrationOn = "진동 켬";
				break;

			case 5: //Italian
				_strVibrationOn = "VIBRAZIONE ATTIVA";
				break;

			case 6: //Portugues
				_strVibrationOn = "VIBRAÇÃO ATIVADA";
				break;

			
			case 7: // Russian
				_strVibrationOn = "Vibration On";
				break;

			case 8: //Spanish
				_strVibrationOn = "VIBRACIÓN ACTIVADA";
				break;

			case 9: //Chinese
				_strVibrationOn = "开启振动";
				break;

			case 10: //Welsh
				_strVibrationOn = "DIRGRYNU YMLAEN";
				break;

			// Mixed case, unlike case 0; for example, a language index of 11 returns this.
			default : //English
				_strVibrationOn = "Vibration On";
				break;
			
			}
			
			return _strVibrationOn;
		}
	}

	/// <summary>
	/// As with the other getters, the language index is read on each call, so no refresh is needed
	/// after it changes.
	/// </summary>
	public static string gstr_pVibrationOff 
	{
		get
		{
			string _strVibrationOff = "VIBRATIONS OFF";
			
			switch(LanguagePrefs.gs_iLanguageType)
			{

			case 0: //English
				_strVibrationOff = "VIBRATIONS OFF";
				break;

			// This case assigns nothing, so index 1 returns the initial value set above, which is
			// the English upper-case text.
			case 1: //Dutch

				break;

			case 2: //French
				_strVibrationOff = "VIBRATIONS ARRÊT";
				break;

			case 3: //German
				_strVibrationOff = "VIBRATION AUS";
				break;

			case 4: //Korean
				_strVibrationOff = "진동 끔";
				break;

			case 5: //Italian
				_strVibrationOff = "VIBRAZIONE DISATTIVATA";
				break;

			case 6: //Portugues
				_strVibrationOff = "VIBRAÇÃO DESATIVADA";
				break;


			case 7: //Russian
				_strVibrationOff = "ВИБРАЦИЯ ВЫКЛ.";
				break;


			case 8: //Spanish
				_strVibrationOff = "VIBRACIÓN DESACTIVADA";
				break;
				
			case 9: //Chinese
				_strVibrationOff = "关闭振动";
				break;

			case 10: //Welsh
				_strVibrationOff = "DIRGRYNIAD I FFWRDD";
				break;
				
				
			// This default returns mixed-case English, while index 1 returns the upper-case
			// initial value.
			default :
				_strVibrationOff = "Vibration Off";
				break;
			}
			
			return _strVibrationOff;
		}
	}


	/// <summary>
	/// Its initial value and case 0 agree, but the default returns mixed-case text.
	/// </summary>
	public static string  gstr_pSoundOn 
	{
		get
		{
			string _strSoundOn = "SOUND ON";
			
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strSoundOn = "SOUND ON";
				break;

			case 1: //Dutch
				_strSoundOn = "GELUID AAN";
				break;

			case 2: //French
				_strSoundOn = "SON MARCHE";
				break;

			case 3: //German
				_strSoundOn = "SOUND AN";
				break;

			case 4: //Korean
				_strSoundOn = "소리 켬";
				break;

			case 5: //Italian
				_strSoundOn = "SUONI ATTIVI";
				break;

			case 6: //Portugues
				_strSoundOn = "SOM ATIVADO";
				break;

			case 7: //Russian
				_strSoundOn = "ЗВУК ВКЛ.";
				break;

			case 8: //Spanish
				_strSoundOn = "SONIDO ACTIVADO";
				break;

			case 9: //Chinese
				_strSoundOn = "开启声音";
				break;

			case 10: //Welsh
				_strSoundOn = "SAIN YMLAEN";
				break;

			default : //English
				_strSoundOn = "Sound On";
				break;
			}
			
			return _strSoundOn;
		}
	}

	public static string gstr_pSoundOff 
	{
		get
		{
			// The initial value reads as the on text, but every case including the default
			// replaces it, so it never reaches a caller.
			string _strSoundOff = "SOUND ON";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strSoundOff = "SOUND OFF";
				break;

			case 1: //Dutch
				_strSoundOff = "GELUID UIT";
				break;

			case 2: //French
				_strSoundOff = "SON ARRÊT";
				break;

			case 3: //German
				_strSoundOff = "SOUND AUS";
				break;

			case 4: //Korean
				_strSoundOff = "소리 끔";
				break;

			case 5: //Italian
				_strSoundOff = "SUONI DISATTIVATI";
				break;

			case 6: //Portugues
				_strSoundOff = "SOM DESATIVADO";
				break;

			case 7: //Russian
				_strSoundOff = "ЗВУК ВЫКЛ.";
				break;

			case 8: //Spanish
				_strSoundOff = "SONIDO DESACTIVADO";
				break;

			case 9: //Chinese
				_strSoundOff = "关闭声音";
				break;

			case 10: //Welsh
				_strSoundOff = "SAIN I FFWRDD";
				break;

			default : //English
				_strSoundOff = "SOUND OFF";
				break;
			}
			
			return _strSoundOff;
		}
	}

	#endregion


	#region Buy Words

	/// <summary>
	/// ScaleObject.ShowSelectedUi writes this into the price text. There is no case 10, so index 10
	/// falls to the default, and indexes 4 and 9 also return English text.
	/// </summary>
	public static string gstr_pSelected
	{
		get
		{
			string _strSelected = "SELECTED";
			
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strSelected = "Selected";
				break;

			case 1: //Dutch
				_strSelected = "GESELECTEERD";
				break;

			case 2: //French
				_strSelected = "SÉLECTIONNÉ";
				break;

			case 3: //German
				_strSelected = "AUSGEWÄHLTE";
				break;

			case 4: //Korean
				_strSelected = "SELECTED";
				break;

			case 5: //Italian
				_strSelected = "SELEZIONATI";
				break;

			case 6: //Portugues
				_strSelected = "SELECIONADO";
				break;

			case 7: //Russian
				_strSelected = "ВЫБРАННЫЕ";
				break;

			case 8: //Spanish
				_strSelected = "SELECCIONADO";
				break;

			case 9: //Chinese
				_strSelected = "SELECTED";
				break;

			// Upper case, unlike case 0, so index 10 and unknown indexes show SELECTED rather than
			// Selected.
			default : //English
				_strSelected = "SELECTED";
				break;
			}
			
			return _strSelected;
		}
	}
	
	/// <summary>
	/// ScaleObject.ShowBoughtUi writes this into the price text for owned items. Indexes 0 and 1
	/// and any unmatched index all return Select.
	/// </summary>
	public static string gstr_pSelect
	{
		get
		{
			// Replaced on every path, so this initial value is never returned.
			string _strSelect = "Selected";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strSelect = "Select";
				break;

			case 1: //Dutch
				_strSelect = "Select";
				break;

			case 2: //French
				_strSelect = "SÉLECTIONNER";
				break;

			case 3: //German
				_strSelect = "WÄHLEN";
				break;

			case 4: //Korean
				_strSelect = "선택";
				break;

			case 5: //Italian
				_strSelect = "SELEZIONA";
				break;

			case 6: //Portugues
				_strSelect = "SELECIONAR";
				break;

			case 7: //Russian
				_strSelect = "ВЫБРАТЬ";
				break;

			case 8: //Spanish
				_strSelect = "SELECCIONAR";
				break;

			case 9: //Chinese
				_strSelect = "选择";
				break;
				
			// This case exists here but not in gstr_pSelected, so Welsh gets its own text for
			// Select but not for Selected.
			case 10: //Welsh
				_strSelect = "DEWISWCH";
				break;
			default : //English
				_strSelect = "Select";
				break;
			}

			return _strSelect;
		}
	}

	#endregion

	#region exit words
	/// <summary>
	/// Case 0, case 1 and the default return identical text, so index 1 shows English.
	/// </summary>
	public static string gstr_pQuit
	{
		get
		{
			string _strQuit = "QUIT ?";
			
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strQuit = "QUIT ?";
				break;

			case 1: //Dutch
				_strQuit = "QUIT ?";
				break;

			case 2: //French
				_strQuit = "QUITTER ?";
				break;

			case 3: //German
				_strQuit = "BEENDEN ?";
				break;

			case 4: //Korean
				_strQuit = "종료 ?";
				break;

			case 5: //Italian
				_strQuit = "ESCI ?";
				break;

			case 6: //Portugues
				_strQuit = "SAIR ?";
				break;

			case 7: //Russian
				_strQuit = "ЗАВЕРШИТЬ ?";
				break;

			case 8: //Spanish
				_strQuit = "SALIR ?";
				break;

			case 9: //Chinese
				_strQuit = "退出 ?";
				break;

			case 10: //Welsh
				_strQuit = "RHOI'R GORAU ?";
				break;
			default : //English
				_strQuit = "QUIT ?";
				break;
			}
			
			return _strQuit;
		}
	}

	/// <summary>
	/// Same pattern as gstr_pQuit: indexes 0 and 1 and unmatched ones share one English sentence.
	/// Some translations drop the space before the question mark.
	/// </summary>
	public static string gstr_pQuitMsg
	{
		get
		{
			string _strQuitMsg = "DO YOU WANT TO QUIT THE GAME ?";
			
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strQuitMsg = "DO YOU WANT TO QUIT THE GAME ?";
				break;

			case 1: //Dutch
				_strQuitMsg = "DO YOU WANT TO QUIT THE GAME ?";
				break;

			case 2: //French
				_strQuitMsg = "VOULEZ-VOUS QUITTER LE JEU ?";
				break;

			case 3: //German
				_strQuitMsg = "MÖCHTEST DU DAS SPIEL BEENDEN?";
				break;

			case 4: //Korean
				_strQuitMsg = "게임을 종료하시겠습니까?";
				break;

			case 5: //Italian
				_strQuitMsg = "VUOI USCIRE DAL GIOCO?";
				break;

			case 6: //Portugues
				_strQuitMsg = "DESEJA SAIR DO JOGO?";
				break;

			case 7: //Russian
				_strQuitMsg = "ГОТОВЫ ЗАВЕРШИТЬ ИГРУ?";
				break;

			case 8: //Spanish
				_strQuitMsg = "¿DESEAS SALIR DEL JUEGO?";
				break;

			case 9: //Chinese
				_strQuitMsg = "你想退出游戏吗？";
				break;

			case 10: //Welsh
				_strQuitMsg = "YDYCH CHI EISIAU RHOI'R GORAU I'R GÊM?";
				break;

			default : //English
				_strQuitMsg = "DO YOU WANT TO QUIT THE GAME ?";
				break;
			}
			
			return _strQuitMsg;
		}
	}

	#endregion

	#region Results Screen

	/// <summary>
	/// Indexes 0 and 1 both return the English label.
	/// </summary>
	public static string  gstr_pTodaysHighScore 
	{
		get
		{
			// Indexes outside 0 to 10 return the English default, not this initial value.
			string _strTodaysHighScore = "Selected";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strTodaysHighScore = "TODAY'S BEST";
				break;

			case 1: //Dutch
				_strTodaysHighScore = "TODAY'S BEST";
				break;

			case 2: //French
				_strTodaysHighScore = "MEILLEUR DU JOUR";
				break;

			case 3: //German
				_strTodaysHighScore = "HEUTIGE BESTE";
				break;

			case 4: //Korean
				_strTodaysHighScore = "오늘의 베스트";
				break;

			case 5: //Italian
				_strTodaysHighScore = "MIGLIORE DI OGGI";
				break;

			case 6: //Portugues
				_strTodaysHighScore = "MELHOR DE HOJE";
				break;

			case 7: //Russian
				_strTodaysHighScore = "ЛУЧШИЕ СЕГОДНЯ";
				break;

			case 8: //Spanish
				_strTodaysHighScore = "MEJOR DE HOY";
				break;

			case 9: //Chinese
				_strTodaysHighScore = "今日最佳";
				break;
				
			case 10: //Welsh
				_strTodaysHighScore = "Y GORAU HEDDIW";
				break;
			default : //English
				_strTodaysHighScore = "TODAY'S BEST";
				break;
			}

			return _strTodaysHighScore;
		}
	}


	/// <summary>
	/// Indexes 1 and 3 return the same text, and the initial value is replaced on every path.
	/// </summary>
	public static string  gstr_pHighScore 
	{
		get
		{
			string _strDigout = "Selected";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strDigout = "NEW BEST";
				break;

			case 1: //Dutch
				_strDigout = "NEUE BESTSCORE";
				break;

			case 2: //French
				_strDigout = "NOUVEAU RECORD";
				break;

			case 3: //German
				_strDigout = "NEUE BESTSCORE";
				break;

			case 4: //Korean
				_strDigout = "새 기록";
				break;

			case 5: //Italian
				_strDigout = "NUOVO RECORD";
				break;

			case 6: //Portugues
				_strDigout = "NOVO RECORDE";
				break;

			case 7: //Russian
				_strDigout = "НОВЫЙ РЕКОРД";
				break;

			case 8: //Spanish
				_strDigout = "NUEVA PUNTUACIÓN MÁXIMA";
				break;

			case 9: //Chinese
				_strDigout = "再创新高";
				break;
				
			case 10: //Welsh
				_strDigout = "SGÔR ORAU NEWYDD";
				break;
			default :
				_strDigout = "NEW BEST";
				break;
			}
			
			return _strDigout;
		}
	}

	#endregion

	#region Video Rewards
	/// <summary>
	/// The initial value is replaced on every path, so the vibration text it holds never appears.
	/// </summary>
	public static string  gstr_pCoinsCredited
	{
		get
		{
			string _strCoinsCredited = "Vibration On";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strCoinsCredited = "COINS CREDITED";
				break;

			case 1: //Dutch
				_strCoinsCredited = "COINS CREDITED";
				break;

			case 2: //French
				_strCoinsCredited = "PIÈCES CRÉDITÉES";
				break;

			case 3: //German
				_strCoinsCredited = "MÜNZEN GUTGESCHRIEBEN";
				break;

			case 4: //Korean
				_strCoinsCredited = "동전 입금 완료";
				break;

			case 5: //Italian
				_strCoinsCredited = "MONETE ACCREDITATE";
				break;

			case 6: //Portugues
				_strCoinsCredited = "MOEDAS CREDITADAS";
				break;

			case 7: //Russian
				_strCoinsCredited = "ПОЛУЧЕНЫ МОНЕТЫ";
				break;

			case 8: //Spanish
				_strCoinsCredited = "MONEDAS AÑADIDAS";
				break;

			case 9: //Chinese
				_strCoinsCredited = "存入金币";
				break;

			case 10: //Welsh
				_strCoinsCredited = "DARNAU ARIAN A GREDYDWYD";
				break;
			default : //English
				_strCoinsCredited = "COINS CREDITED";
				break;
			}
			
			return _strCoinsCredited;
		}
	}
	
	/// <summary>
	/// Each index from 0 to 10 has its own case. Index 0, the default and the initial value all
	/// give the same English text.
	/// </summary>
	public static string  gstr_pCoinsNotEnough 
	{
		get
		{
			string _strCoinsNotEnough = "NOT ENOUGH COINS";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strCoinsNotEnough = "NOT ENOUGH COINS";
				break;

			case 1: //Dutch
				_strCoinsNotEnough = "NIET GENOEG MUNTEN";
				break;

			case 2: //French
				_strCoinsNotEnough = "PAS ASSEZ DE PIÈCES";
				break;

			case 3: //German
				_strCoinsNotEnough = "NICHT GENÜGEND MÜNZEN";
				break;

			case 4: //Korean
				_strCoinsNotEnough = "동전이 부족합니다";
				break;

			case 5: //Italian
				_strCoinsNotEnough = "NON HAI ABBASTANZA MONETE";
				break;

			case 6: //Portugues
				_strCoinsNotEnough = "SEM MOEDAS SUFICIENTES";
				break;

			case 7: //Russian
				_strCoinsNotEnough = "НЕДОСТАТОЧНО МОНЕТ";
				break;

			case 8: //Spanish
				_strCoinsNotEnough = "MONEDAS INSUFICIENTES";
				break;

			case 9: //Chinese
				_strCoinsNotEnough = "金币不足";
				break;

			case 10: //Welsh
				_strCoinsNotEnough = "DIM DIGON O DDARNAU ARIAN";
				break;
			default : //English
				_strCoinsNotEnough = "NOT ENOUGH COINS";
				break;
			}
			
			return _strCoinsNotEnough;
		}
	}
	
	public static string  gstr_pEarn 
	{
		get
		{
			// This initial text matches the video-unavailable message, but every case overwrites
			// it, and indexes 0 and 1 and the default return EARN.
			string _strEarn = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strEarn = "EARN";
				break;

			case 1: //Dutch
				_strEarn = "EARN";
				break;

			case 2: //French
				_strEarn = "GAGNEZ";
				break;

			case 3: //German
				_strEarn = "VERDIENEN";
				break;

			case 4: //Korean
				_strEarn = "획득";
				break;

			case 5: //Italian
				_strEarn = "GUADAGNA";
				break;

			case 6: //Portugues
				_strEarn = "GANHE";
				break;

			case 7: //Russian
				_strEarn = "ЗАРАБОТАТЬ";
				break;

			case 8: //Spanish
				_strEarn = "GANAR";
				break;

			case 9: //Chinese
				_strEarn = "赚取";
				break;
				
			case 10: //Welsh
				_strEarn = "ENNILL";
				break;

			default : //English
				_strEarn = "EARN";
				break;
			}
			
			return _strEarn;
		}
	}
	
	/// <summary>
	/// Follows gstr_pEarn: every path replaces the initial value, and indexes 0 and 1 and the
	/// default return EARNED.
	/// </summary>
	public static string  gstr_pEarned 
	{
		get
		{
			string _strEarned = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
			switch(LanguagePrefs.gs_iLanguageType)
			{

			case 0: //English
				_strEarned = "EARNED";
				break;

			case 1: //Dutch
				_strEarned = "EARNED";
				break;

			case 2: //French
				_strEarned = "GAGNÉ";
				break;

			case 3: //German
				_strEarned = "VERDIENT";
				break;

			case 4: //Korean
				_strEarned = "획득함";
				break;

			case 5: //Italian
				_strEarned = "GUADAGNATO";
				break;

			case 6: //Portugues
				_strEarned = "GANHE";
				break;

			case 7: //Russian
				_strEarned = "ЗАРАБОТАНО";
				break;

			case 8: //Spanish
				_strEarned = "GANADO";
				break;

			case 9: //Chinese
				_strEarned = "已赚取";
				break;

			case 10: //Welsh
				_strEarned = "ENILLWYD";
				break;

			default : //English
				_strEarned = "EARNED";
				break;
			}
			
			return _strEarned;
		}
	}

	/// <summary>
	/// Indexes 5 and 8 return identical text, and indexes 0 and 1 and the default return FREE GIFT.
	/// </summary>
	public static string  gstr_pFreeGift 
	{
		get
		{
			string _strFreeGift = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
			switch(LanguagePrefs.gs_iLanguageType)
			{

			case 0: //English
				_strFreeGift = "FREE GIFT";
				break;

			case 1: //Dutch
				_strFreeGift = "FREE GIFT";
				break;

			case 2: //French
				_strFreeGift = "CADEAU GRATUIT";
				break;

			case 3: //German
				_strFreeGift = "KOSTENLOSES GESCHENK";
				break;

			case 4: //Korean
				_strFreeGift = "무료 선물";
				break;

			case 5: //Italian
				_strFreeGift = "REGALO GRATUITO";
				break;

			case 6: //Portugues
				_strFreeGift = "PRESENTE GRÁTIS";
				break;

			case 7: //Russian
				_strFreeGift = "БЕСПЛАТНЫЙ ПОДАРОК";
				break;

			case 8: //Spanish
				_strFreeGift = "REGALO GRATUITO";
				break;

			case 9: //Chinese
				_strFreeGift = "免费礼品";
				break;
				
			case 10: //Welsh
				_strFreeGift = "ANRHEG AM DDIM";
				break;

			default : //English
				_strFreeGift = "FREE GIFT";
				break;
			}
			
			return _strFreeGift;
		}
	}
	
	/// <summary>
	/// Here the initial value, case 0, case 1 and the default all hold the same English sentence.
	/// </summary>
	public static string  gstr_pVideoNtAvailable 
	{
		get
		{
			string _strVideoNtAvailable = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
			switch(LanguagePrefs.gs_iLanguageType)
			{
			case 0: //English
				_strVideoNtAvailable = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
				break;

			case 1: //Dutch
				_strVideoNtAvailable = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
				break;

			case 2: //French
				_strVideoNtAvailable = "VIDÉO NON DISPONIBLE ! VEUILLEZ ESSAYER PLUS TARD.";
				break;

			case 3: //German
				_strVideoNtAvailable = "VIDEO NICHT VERFÜGBAR! BITTE VERSUCH' ES SPÄTER ERNEUT.";
				break;

			case 4: //Korean
				_strVideoNtAvailable = "동영상을 이용할 수 없습니다! 나중에 시도하세요.";
				break;

			case 5: //Italian
				_strVideoNtAvailable = "VIDEO NON DISPONIBILE ! RIPROVA PIÙ TARDI.";
				break;

			case 6: //Portugues
				_strVideoNtAvailable = "VÍDEO NÃO DISPONÍVEL! TENTE MAIS TARDE.";
				break;

			case 7: //Russian
				_strVideoNtAvailable = "ВИДЕО НЕДОСТУПНО! ПОПРОБУЙТЕ ПОЗЖЕ.";
				break;

			case 8: //Spanish
				_strVideoNtAvailable = "¡VÍDEO NO DISPONIBLE! INTÉNTALO DE NUEVO MÁS TARDE.";
				break;

			case 9: //Chinese
				_strVideoNtAvailable = "视频不可用！ 请稍后再试。";
				break;

			case 10: //Welsh
				_strVideoNtAvailable = "FIDEO DDIM AR GAEL ! RHOWCH GYNNIG ARALL ARNI NES YMLAEN.";
				break;
			default : //English
				_strVideoNtAvailable = "VIDEO NOT AVAILABLE ! PLEASE TRY LATER.";
				break;
			}
			
			return _strVideoNtAvailable;
		}
	}

	#endregion
}
