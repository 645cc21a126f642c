/*
 * Names the custom parameters; each value is one row's primary key.
 */
namespace Obravel.Probability.Common.Enums;

public enum CustomParameterType
{
    LootItemFileName,
    Version
}
