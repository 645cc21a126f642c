/*
 * Gets, sets and increments text parameters keyed by type, adding missing ones with value "0" to
 * the context.
 */
namespace Obravel.Probability.DAL.Services;

public class CustomParameterService
{
    public static CustomParameter FirstOrCreate(ProbabilityContext uow, CustomParameterType type) =>
        uow.CustomParameters.Find(type) ?? uow.CustomParameters.Add(new CustomParameter { Id = type, Value = "0" }).Entity;

    public static void Update(ProbabilityContext uow, CustomParameterType type, string value) => FirstOrCreate(uow, type).Value = value;

    public static int IncreaseVersion(ProbabilityContext uow, CustomParameterType type)
    {
        // A new parameter yields 1 and stored "4" yields 5; Update then finds the same tracked
        // entity instead of adding another.
        var version = int.Parse(FirstOrCreate(uow, type).Value) + 1;
        Update(uow, type, version.ToString());
        return version;
    }
}
