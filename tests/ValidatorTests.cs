using System.IO;
using Xunit;

public class ValidatorTests
{
    static string Type(string validator, string keys)
    {
        var output = new StringWriter();
        Program.Execute("type " + validator + " " + keys, output);
        return output.ToString().TrimEnd();
    }

    [Fact]
    public void PhoneNumberIsFormattedAsTypedAndLettersAreRefused()
    {
        Assert.Equal("(555) 123-4567", Type("phone", "555a1234567"));
    }
}
