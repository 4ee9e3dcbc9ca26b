/*
 * Checks that a fresh scene's economy looks up hard currency quantities by id, returning zero for
 * an unknown id.
 */
using Xunit;

public class EconomyTests
{
    [Fact]
    public void EconomyManagerBuildsItsLookupsFromTheShippedJSON()
    {
        using (GameScene scene = new GameScene())
        {
            Assert.Equal(250, scene.economy.hardCurrencyDAO.GetQuantity(102));
            Assert.Equal(0, scene.economy.hardCurrencyDAO.GetQuantity(7));
        }
    }
}
