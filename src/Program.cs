/*
 * Runs a console card-drawing loop for a board game. Fate cards are picked at random from a fixed
 * list that never changes. Item cards leave their deck when drawn and wait in a held list. Using a
 * held card, chosen by a 1-based number, puts it back in the deck. Main keeps one CardDrawSystem
 * and sends each menu choice to it until the player enters "0" or input ends.
 */
using System;
using System.Collections.Generic;

class CardDrawSystem
{
    /// <summary>
    /// Each of the ten fate texts appears exactly twice, so all ten are equally likely; the list is
    /// never modified, so draws repeat freely.
    /// </summary>
    private List<string> fateCards = new List<string>
    {
        "人超好貓也好：貓咪被人治療時多獲得2小魚乾（被任意玩家觸碰後恢復原狀）",
        "人超好貓也好：貓咪被人治療時多獲得2小魚乾（被任意玩家觸碰後恢復原狀）",
        "意外的意外：獲得小魚乾時多獲得2小魚乾（被任意玩家觸碰後恢復原狀）",
        "意外的意外：獲得小魚乾時多獲得2小魚乾（被任意玩家觸碰後恢復原狀）",
        "人呀我以還鄉：被人收養了，被抓入收容所後只會待兩回合不會被安樂死（只觸發一次）",
        "人呀我以還鄉：被人收養了，被抓入收容所後只會待兩回合不會被安樂死（只觸發一次）",
        "人壞貓壞：貓好人好效果變成扣血（被任意玩家觸碰後恢復原狀）",
        "人壞貓壞：貓好人好效果變成扣血（被任意玩家觸碰後恢復原狀）",
        "這小魚乾有毒：意外驚喜的獲得小魚乾變為中毒效果（扣兩血）（被任意玩家觸碰後恢復原狀）",
        "這小魚乾有毒：意外驚喜的獲得小魚乾變為中毒效果（扣兩血）（被任意玩家觸碰後恢復原狀）",
        "被抓住了：被抓入收容所了",
        "被抓住了：被抓入收容所了",
        "天氣驟變：對所有單位照成1傷害（惡犬無視效果）",
        "天氣驟變：對所有單位照成1傷害（惡犬無視效果）",
        "意外之財：從任意玩家手中拿取一張道具牌",
        "意外之財：從任意玩家手中拿取一張道具牌",
        "車水馬龍：被車撞了受到5點傷害",
        "車水馬龍：被車撞了受到5點傷害",
        "九命怪貓：額外獲得一條命",
        "九命怪貓：額外獲得一條命",
    };
    
    /// <summary>
    /// Three copies of each of seven items, 21 cards in all; every card sits in exactly one of this
    /// list or unusedItemCards, so their counts always sum to 21.
    /// </summary>
    private List<string> itemCards = new List<string>
    {
        "1.快速喵喵：立即獲得一個骰子",
        "1.快速喵喵：立即獲得一個骰子",
        "1.快速喵喵：立即獲得一個骰子",
        "2.吃我喵喵拳：戰鬥輪時加一顆骰子",
        "2.吃我喵喵拳：戰鬥輪時加一顆骰子",
        "2.吃我喵喵拳：戰鬥輪時加一顆骰子",
        "3.喵薄荷：讓貓咪在走過這個格子的時候強制停下",
        "3.喵薄荷：讓貓咪在走過這個格子的時候強制停下",
        "3.喵薄荷：讓貓咪在走過這個格子的時候強制停下",
        "4.哥哥不會打我吧：免被攻擊一次",
        "4.哥哥不會打我吧：免被攻擊一次",
        "4.哥哥不會打我吧：免被攻擊一次",
        "5.你玻璃怎麼尖尖的：在原地留下陷阱使下名站上此格的玩家觸碰時受到時受到兩點傷害",
        "5.你玻璃怎麼尖尖的：在原地留下陷阱使下名站上此格的玩家觸碰時受到時受到兩點傷害",
        "5.你玻璃怎麼尖尖的：在原地留下陷阱使下名站上此格的玩家觸碰時受到時受到兩點傷害",
        "6.走？別走！：指定任意玩家（包括自己）移動點數，可用在戰鬥，事件和移動中",
        "6.走？別走！：指定任意玩家（包括自己）移動點數，可用在戰鬥，事件和移動中",
        "6.走？別走！：指定任意玩家（包括自己）移動點數，可用在戰鬥，事件和移動中",
        "7.超級小魚乾：使用後立即恢復4點生命",
        "7.超級小魚乾：使用後立即恢復4點生命",
        "7.超級小魚乾：使用後立即恢復4點生命",
    };

    /// <summary>
    /// Held cards in draw order; their 1-based positions are the numbers ShowUnusedItemCards prints
    /// and UseItemCard expects.
    /// </summary>
    private List<string> unusedItemCards = new List<string>(); // 已抽出尚未使用的道具卡

    private Random random = new Random();

    // 抽取命運牌（不限次數）
    public string DrawFateCard()
    {
        // Next(n) yields 0 to n-1, covering every element; this list is never empty.
        int index = random.Next(fateCards.Count);
        return fateCards[index];
    }

    // 抽取道具牌
    public string DrawItemCard()
    {
        // When all 21 cards are held, a message is returned instead of a card until one is used.
        if (itemCards.Count == 0)
            return "所有道具卡已被抽完！請使用後才能抽取新卡。";

        int index = random.Next(itemCards.Count);
        string drawnCard = itemCards[index];

        // 直接移除該卡，讓玩家需要使用它來換新卡
        itemCards.RemoveAt(index);
        unusedItemCards.Add(drawnCard);

        return drawnCard;
    }

    // 使用道具牌，歸還牌組
    public string UseItemCard(int cardIndex)
    {
        // With 2 held cards only 1 and 2 pass; 0, which Main passes for non-numeric input, and 3
        // are rejected.
        if (cardIndex < 1 || cardIndex > unusedItemCards.Count)
            return "無效的序號，請重新輸入！";

        string usedCard = unusedItemCards[cardIndex - 1];
        unusedItemCards.RemoveAt(cardIndex - 1);
        // Appending to the end does not bias later draws, since the draw index is random.
        itemCards.Add(usedCard); // 這張卡回到牌組，可再次抽取
        return $"已使用 {usedCard}，該卡已回歸牌組。";
    }

    // 顯示玩家的所有未使用道具卡
    public void ShowUnusedItemCards()
    {
        if (unusedItemCards.Count == 0)
        {
            Console.WriteLine("目前沒有未使用的道具卡。");
        }
        else
        {
            Console.WriteLine("可使用的道具卡:");
            for (int i = 0; i < unusedItemCards.Count; i++)
            {
                // Printing i + 1 keeps the shown numbers aligned with UseItemCard's 1-based index.
                Console.WriteLine($"{i + 1}. {unusedItemCards[i]}");
            }
        }
    }
}

class Program
{
    public static void Main()
    {
        CardDrawSystem cardDrawSystem = new CardDrawSystem();
        while (true)
        {
            Console.WriteLine("請選擇：1 抽取命運牌，2 抽取道具牌，3 使用道具牌，4 查看道具卡，0 離開");
            string choice = Console.ReadLine();
            // ReadLine gives null at end of input; treating it like "0" stops the loop instead of
            // repeating the invalid-choice message forever.
            if (choice == null || choice == "0")
                break;

            switch (choice)
            {
                case "1":
                    Console.WriteLine(cardDrawSystem.DrawFateCard());
                    break;
                case "2":
                    Console.WriteLine(cardDrawSystem.DrawItemCard());
                    break;
                case "3":
                    // The held list is shown first so the player sees the current numbering before
                    // choosing.
                    cardDrawSystem.ShowUnusedItemCards();
                    Console.WriteLine("請輸入要使用的道具卡序號：");
                    int.TryParse(Console.ReadLine(), out int cardIndex); // 非數字當作 0，交由 UseItemCard 判斷
                    Console.WriteLine(cardDrawSystem.UseItemCard(cardIndex));
                    break;
                case "4":
                    cardDrawSystem.ShowUnusedItemCards();
                    break;
                default:
                    Console.WriteLine("無效的選項，請重新輸入！");
                    break;
            }
        }
    }
}
