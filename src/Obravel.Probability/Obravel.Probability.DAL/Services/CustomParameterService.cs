namespace Obravel.Probability.DAL.Services;

public class CustomParameterService
{
    public static CustomParameter FirstOrCreate(ProbabilityContext uow, CustomParameterType type) =>
        uow.CustomParameters.Find(type) ?? uow.CustomParameters.Add(new CustomParameter { Id = type, Value = "0" }).Entity;

    public static void Update(ProbabilityContext uow, CustomParameterType type, string value) => FirstOrCreate(uow, type).Value = value;

    public static int IncreaseVersion(ProbabilityContext uow, CustomParameterType type)
    {
        var parameter = FirstOrCreate(uow, type);
        return int.Parse(parameter.Value = (int.Parse(parameter.Value) + 1).ToString());
    }
}
