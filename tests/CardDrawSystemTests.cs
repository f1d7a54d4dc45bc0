/*
 * Checks CardDrawSystem and the interactive Program.Main by asserting on the strings they return
 * or print. CaptureOutput swaps the console's input and output so that printing methods and the
 * menu loop can be scripted and read back as text. Item cards are shown to move from the deck to a
 * 1-based unused list and back to the deck when used.
 */
using System;
using System.IO;
using Xunit;

// 所有測試放在同一類別，重新導向 Console 的測試才不會並行
public class CardDrawSystemTests
{
    private const string DeckEmpty = "所有道具卡已被抽完！請使用後才能抽取新卡。";
    private const string InvalidIndex = "無效的序號，請重新輸入！";

    /// <summary>
    /// The original streams are restored in finally, so a throwing action cannot leave later tests
    /// reading or writing through the swapped console.
    /// </summary>
    private static string CaptureOutput(Action action, string input = "")
    {
        TextReader originalIn = Console.In;
        TextWriter originalOut = Console.Out;
        StringWriter output = new StringWriter();
        try
        {
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            action();
        }
        finally
        {
            Console.SetIn(originalIn);
            Console.SetOut(originalOut);
        }
        return output.ToString();
    }

    [Fact]
    public void DrawFateCard_ReturnsAFateCardEveryTime()
    {
        CardDrawSystem cardDrawSystem = new CardDrawSystem();
        // Fifty draws with no cards returned must each still contain the full-width colon.
        for (int i = 0; i < 50; i++)
            Assert.Contains("：", cardDrawSystem.DrawFateCard());
    }

    [Fact]
    public void DrawItemCard_MovesTheCardToTheUnusedList()
    {
        CardDrawSystem cardDrawSystem = new CardDrawSystem();
        string card = cardDrawSystem.DrawItemCard();

        Assert.Matches(@"^[1-7]\.", card);
        // Removing \r lets the expected \n text match when Console output uses Windows line
        // endings.
        Assert.Equal($"可使用的道具卡:\n1. {card}\n", CaptureOutput(cardDrawSystem.ShowUnusedItemCards).Replace("\r", ""));
    }

    [Fact]
    public void UseItemCard_ReturnsTheCardAndEmptiesTheList()
    {
        CardDrawSystem cardDrawSystem = new CardDrawSystem();
        string card = cardDrawSystem.DrawItemCard();

        Assert.Equal($"已使用 {card}，該卡已回歸牌組。", cardDrawSystem.UseItemCard(1));
        Assert.Equal("目前沒有未使用的道具卡。", CaptureOutput(cardDrawSystem.ShowUnusedItemCards).Trim());
    }

    [Fact]
    public void Main_RunsADrawListUseSession()
    {
        // Each line answers one prompt, and the non-numeric x is fed where an index is read, so
        // InvalidIndex must be printed.
        string output = CaptureOutput(Program.Main, "2\n4\n3\nx\n3\n1\n4\n5\n0\n");

        Assert.Contains("1. ", output);
        Assert.Contains("，該卡已回歸牌組。", output);
        Assert.Contains("目前沒有未使用的道具卡。", output);
        Assert.Contains("無效的選項，請重新輸入！", output);
        Assert.Contains(InvalidIndex, output); // 非數字的序號
    }

    [Fact]
    public void ItemDeck_RunsOutAfter21DrawsAndRefillsWhenACardIsUsed()
    {
        CardDrawSystem cardDrawSystem = new CardDrawSystem();
        for (int i = 0; i < 21; i++)
            Assert.NotEqual(DeckEmpty, cardDrawSystem.DrawItemCard());
        Assert.Equal(DeckEmpty, cardDrawSystem.DrawItemCard());

        string used = cardDrawSystem.UseItemCard(21);
        // After 21 draws, the used card is the only one back in the deck, so the next draw must be
        // exactly that card.
        Assert.Equal($"已使用 {cardDrawSystem.DrawItemCard()}，該卡已回歸牌組。", used);
        Assert.Equal(DeckEmpty, cardDrawSystem.DrawItemCard());
    }

    [Fact]
    public void UseItemCard_OutOfRangeNumbersChangeNothing()
    {
        CardDrawSystem cardDrawSystem = new CardDrawSystem();
        string card = cardDrawSystem.DrawItemCard();

        // With one unused card, only index 1 is valid, and the later successful use at 1 shows
        // these rejections removed nothing.
        Assert.Equal(InvalidIndex, cardDrawSystem.UseItemCard(0));
        Assert.Equal(InvalidIndex, cardDrawSystem.UseItemCard(2));
        Assert.Equal($"已使用 {card}，該卡已回歸牌組。", cardDrawSystem.UseItemCard(1));
    }
}
