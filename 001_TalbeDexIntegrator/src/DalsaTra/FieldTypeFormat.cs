/*
 * Three formats numbered implicitly: Date 0, String 1, Integer 2.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public enum FieldTypeFormat
    {
        Date,
        String,
        Integer
    }
}
