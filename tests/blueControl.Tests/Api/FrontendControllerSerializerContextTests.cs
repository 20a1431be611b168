using System.Reflection;
using System.Text.Json.Serialization;
using blueControlAPI.ApiControllers;
using Xunit;

namespace blueControl.Tests.Api;

/// <summary>
/// The front end controllers write their answers through FrontendControllerSerializerContext: every type it lists,
/// and every type its properties hold, must have metadata there, or the answer ends in a 500.
/// </summary>
public sealed class FrontendControllerSerializerContextTests
{
    [Fact]
    public void EveryListedTypeAndTheTypesOfItsPropertiesResolve()
    {
        var options = FrontendControllerSerializerContext.Default.Options;
        var pending = new Queue<Type>(typeof(FrontendControllerSerializerContext).GetCustomAttributesData()
            .Where(a => a.AttributeType == typeof(JsonSerializableAttribute))
            .Select(a => (Type)a.ConstructorArguments[0].Value));
        var seen = new HashSet<Type>();
        var missing = new List<string>();
        while (pending.TryDequeue(out var type))
        {
            if (!seen.Add(type)) continue;
            try
            {
                var info = options.GetTypeInfo(type);
                foreach (var property in info.Properties) pending.Enqueue(property.PropertyType);
                if (info.ElementType != null) pending.Enqueue(info.ElementType);
            }
            catch (NotSupportedException e)
            {
                missing.Add($"{type}: {e.Message}");
            }
        }

        Assert.True(missing.Count == 0, string.Join("\n", missing));
    }
}
