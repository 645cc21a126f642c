/*
 * An integer range From to To, stored per base item id.
 */
namespace Obravel.Probability.Common.Types;

public class SlotArea
{
    public int From { get; set; }
    public int To { get; set; }
}
