using TMPro;
using Xunit;

public class ValidatorTests
{
    /// <summary>Types each character as TextMesh Pro's input field does; a returned char 0 refuses the key.</summary>
    static string Type(TMP_InputValidator validator, string keys)
    {
        string text = "";
        int pos = 0;
        foreach (char key in keys)
        {
            string edited = text;
            int caret = pos;
            if (validator.Validate(ref edited, ref caret, key) != 0)
            {
                text = edited;
                pos = caret;
            }
        }
        return text;
    }

    [Fact]
    public void PhoneNumberIsFormattedAsTypedAndLettersAreRefused()
    {
        Assert.Equal("(555) 123-4567", Type(new TMP_PhoneNumberValidator(), "5551234567"));
        string text = "(5";
        int pos = 2;
        Assert.Equal((char)0, new TMP_PhoneNumberValidator().Validate(ref text, ref pos, 'a'));
    }
}
