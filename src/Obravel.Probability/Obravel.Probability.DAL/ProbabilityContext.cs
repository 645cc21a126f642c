/*
 * Entity Framework context over PostgreSQL holding custom parameters keyed by their enum value and
 * slot rows, each linking one range to a base item id.
 */
using Microsoft.EntityFrameworkCore;

namespace Obravel.Probability.DAL;

public class ProbabilityContext : DbContext
{
    /// <summary>
    /// Each new context creates the database and tables when they are absent.
    /// </summary>
    public ProbabilityContext() : base(new DbContextOptionsBuilder().UseNpgsql("Host=localhost;Username=postgres;Password=postgres").Options) => Database.EnsureCreated();

    public DbSet<CustomParameter> CustomParameters { get; set; }
    public DbSet<BaseItemSlot> BaseItemSlots { get; set; }
}

public class CustomParameter
{
    public CustomParameterType Id { get; set; }
    public string Value { get; set; }
}

public class BaseItemSlot : SlotArea
{
    public int Id { get; set; }
    public int BaseItemId { get; set; }
}
