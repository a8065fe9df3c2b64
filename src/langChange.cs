/*
 * Returns fixed UI strings chosen by Application.systemLanguage, read afresh on every call, so
 * each method is a chain of language checks ending in an English default. The methods are
 * independent and cover different language sets: some separate simplified from traditional
 * Chinese, some add German, Korean, French, Japanese or Russian. Any language not listed, such as
 * Spanish, gets the English text.
 */
using UnityEngine;
using GalbetixGUI;
public static class langChange
{

	public static string text1()
	{
		SystemLanguage language = Application.systemLanguage;
		// Plain Chinese and simplified Chinese share one string; traditional Chinese gets its own
		// branch below.
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified)
		{
			return "必须先打通上一关";
		}
		else if (language == SystemLanguage.ChineseTraditional)
		{
			return "必須先打通上一關";
		}
		else if (language == SystemLanguage.German)
		{
			return "Wir müssen über die Hürde";
		}
		else if (language == SystemLanguage.Korean)
		{
			return "우리는 장애물을 통과해야한다";
		}
		else if (language == SystemLanguage.French)
		{
			return "Nous devons franchir l'obstacle";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "私たちは、ハードルを乗り越える必要があります";
		}
		else
		{
			return "You have to get through the last level";
		}
	}

	/// <summary>
	/// Uses the same language set and order as text1.
	/// </summary>
	public static string text2()
	{
		SystemLanguage language = Application.systemLanguage;
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified)
		{
			return "提前解锁";
		}
		else if (language == SystemLanguage.ChineseTraditional)
		{
			return "提前解鎖";
		}
		else if (language == SystemLanguage.German)
		{
			return "Schalte Voraus";
		}
		else if (language == SystemLanguage.Korean)
		{
			return "미리 잠금 해제";
		}
		else if (language == SystemLanguage.French)
		{
			return "Déverrouillez avance";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "事前のロックを解除";
		}
		else
		{
			return "Unlock in advance";
		}
	}

	/// <summary>
	/// 获取每个TIPS可以获得的金币数量
	/// </summary>
	/// <returns>The each tips text.</returns>
	public static string GetEachTipsText()
	{
		SystemLanguage language = Application.systemLanguage;
		// Chinese and ChineseSimplified are separate branches returning the same text; Russian is
		// handled here but not in text1 or text2.
		if (language == SystemLanguage.Chinese)
		{
			// The coin count of five is written into every string and is not taken from any value
			// in this code.
			return "五个金币可以解锁一页提示";
		}
		else if (language == SystemLanguage.ChineseSimplified)
		{
			return "五个金币可以解锁一页提示";
		}
		else if (language == SystemLanguage.ChineseTraditional)
		{
			return "五個金幣可以解鎖一頁提示";
		}
		else if (language == SystemLanguage.German)
		{
			return "Die Freischaltung jeder Seite erfordert 5 Goldmünzen";
		}
		else if (language == SystemLanguage.Korean)
		{
			return "각 페이지의 잠금을 해제하려면 5 개의 금화가 필요합니다.";
		}
		else if (language == SystemLanguage.French)
		{
			return "Débloquer chaque page nécessite 5 pièces d'or";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "各ページのロックを解除するには5個の金貨が必要です";
		}
		else if (language == SystemLanguage.Russian)
		{
			return "5 золото отпереть один подсказка";
		}
		else
		{
			return "Each tips can be unlocked with 5 gold coins";
		}
	}

	/// <summary>
	/// 调用评价游戏的语言
	/// </summary>
	/// <returns>The PJT o get coins.</returns>
	public static string PJToGetCoins()
	{
		SystemLanguage language = Application.systemLanguage;
		// Only the three Chinese variants get translated text; every other language, including
		// Japanese, gets English.
		if (language == SystemLanguage.Chinese)
		{
			return "如果您喜欢我们的游戏，可以点击此处去评价";
		}
		else if (language == SystemLanguage.ChineseSimplified)
		{
			return "如果您喜欢我们的游戏，可以点击此处去评价";
		}
		else if (language == SystemLanguage.ChineseTraditional)
		{
			return "如果您喜歡我們的遊戲，可以點擊此處去評價";
		}
		else
		{
			return "Click here to evaluate if you like this game";
		}
	}

	public static string GetFreeGoldPJText()
	{
		SystemLanguage language = Application.systemLanguage;
		// Covers the same languages as GetEachTipsText, with the two simplified forms merged into
		// one check.
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified)
		{
			return "好评送5个金币";
		}
		else if (language == SystemLanguage.ChineseTraditional)
		{
			return "好評送5個金幣";
		}
		else if (language == SystemLanguage.German)
		{
			return "Lob senden 5 Goldmünzen";
		}
		else if (language == SystemLanguage.Korean)
		{
			return "찬양은 5 개 금화를 보내";
		}
		else if (language == SystemLanguage.French)
		{
			return "Louange envoyer 5 pièces d'or";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "賛美は5枚の金貨を送信します";
		}
		else if (language == SystemLanguage.Russian)
		{
			return "Хвала отправить 5 золотых монет";
		}
		else
		{
			return "Good to send five gold coins";
		}
	}

	public static string GetstoreDetil1()
	{
		SystemLanguage language = Application.systemLanguage;
		// All three Chinese variants share one string and Japanese has its own; for example
		// ChineseTraditional returns the simplified text here.
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
		{
			return "解锁当前关卡提示";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "現在のレベルのヒントのロックを解除";
		}
		else
		{
			return "Unlock the current level tip";
		}
	}
	public static string GetstoreDetil2()
	{
		SystemLanguage language = Application.systemLanguage;
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
		{
			// The level count of six is fixed in each of the three literals, not computed.
			return "解锁所有关卡提示(6关)";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "プロンプトすべてのレベルのロックを解除する（6 total）";
		}
		else
		{
			return "Unlock all tips (6 total)";
		}
	}
}
