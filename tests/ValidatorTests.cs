/*
 * These tests type keys into TMP input validators through Play's "type" command and check the text
 * that results.
 */
using System.IO;
using TMPro;
using Xunit;

public class ValidatorTests
{
    static string Type(string validator, string keys) => Play.Do("type " + validator + " " + keys).TrimEnd();

    [Fact]
    public void PhoneNumberIsFormattedAsTypedAndLettersAreRefused()
    {
        Assert.Equal("(555) 123-4567", Type("phone", "555a1234567"));
    }

    [Fact]
    public void DigitsAppearAsTypedAndLettersAreRefused()
    {
        Assert.Equal("123", Type("digits", "12a3"));
        string text = "12";
        int pos = 2;
        // A refused character comes back as (char)0.
        Assert.Equal((char)0, new TMP_DigitValidator().Validate(ref text, ref pos, 'a'));
    }
}
