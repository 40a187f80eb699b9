/*
 * Checks that 006's CheckNumericString accepts only non-empty digit strings.
 */
using Xunit;

public class Plugin006Tests
{
    [Fact]
    public void CheckNumericStringAcceptsOnlyDigits()
    {
        TestHost.AssertChecksNumericStrings(TestHost.Load("006_valvolor"));
    }
}
