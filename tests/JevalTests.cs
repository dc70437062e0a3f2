// Part 005 (Net.Sourceforge.Jeval): the jeval binding, through the JNI stand-in to its Java side.
using Net.Sourceforge.Jeval;
using Xunit;
using Sqrt = Net.Sourceforge.Jeval.Function.Math.Sqrt;
using Sin = Net.Sourceforge.Jeval.Function.Math.Sin;
using ToLowerCase = Net.Sourceforge.Jeval.Function.String.ToLowerCase;

public class JevalTests
{
    [Theory]
    [InlineData("2+3*4", "14.0")]
    [InlineData("(2+3)*4", "20.0")]
    [InlineData("-(1+2)/4", "-0.75")]
    [InlineData("max(2,sqrt(16))", "4.0")]
    [InlineData("concat('Dia','logo')", "'Dialogo'")]
    public void Evaluate_GivesJevalResults(string expression, string expected)
    {
        Assert.Equal(expected, new Evaluator().Evaluate(expression));
    }

    [Fact]
    public void MathFunction_ThroughBindingClass()
    {
        var sqrt = new Sqrt();
        var result = sqrt.Execute(new Evaluator(), "16");
        Assert.Equal("sqrt", sqrt.Name);
        Assert.Equal("4.0", result.Result);
        Assert.Equal(0, result.Type);
        Assert.Equal("0.0", new Sin().Execute(new Evaluator(), "0").Result);
    }

    [Fact]
    public void StringFunction_ThroughBindingClass()
    {
        var result = new ToLowerCase().Execute(new Evaluator(), "'HeLLo'");
        Assert.Equal("hello", result.Result);
        Assert.Equal(1, result.Type);
    }

    [Theory]
    [InlineData("2+*3")]
    [InlineData("(2+3")]
    [InlineData("abc")]
    public void MalformedExpression_RaisesJavaException(string expression)
    {
        System.Exception e = Assert.ThrowsAny<Java.Lang.Exception>(() => new Evaluator().Evaluate(expression));
        Assert.Equal("Expression is invalid.", e.Message);
    }
}
