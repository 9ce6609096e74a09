/*
 * Sample transfer object carrying one integer value.
 */
namespace QuaviNia.XTime.Company.Samples;

public class SampleDto
{
    public int Value { get; set; }
}
