/*
 * Goes through every type in the assembly of IApiDoorCmdData that implements the door command
 * interface or the reader command interface and has a public static GetAccessLevelsFor, calls that
 * method with every value of its first parameter's enum, and collects each type and state for
 * which the result is null.
 */
using System.Reflection;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using Xunit;

namespace blueControl.Tests.ApiStructs;

public class CommandAccessLevelsTests
{
    [Fact]
    public void EveryDoorAndReaderCommandGivesASetOfAccessLevelsForEveryComponentStateRatherThanNull()
    {
        var missing = new List<string>();
        foreach (var type in typeof(IApiDoorCmdData).Assembly.GetTypes())
        {
            // Because && binds tighter than ||, a type is skipped when it implements neither
            // interface or has no such method.
            if (!typeof(IApiDoorCmdData).IsAssignableFrom(type) && !typeof(IApiBxpRfFeCmdData).IsAssignableFrom(type)
                || type.GetMethod("GetAccessLevelsFor", BindingFlags.Public | BindingFlags.Static) is not { } method)
                continue;
            foreach (var state in Enum.GetValues(method.GetParameters()[0].ParameterType))
                if (method.Invoke(null, [state]) is null)
                    missing.Add($"{type.FullName} {state}");
        }

        Assert.Empty(missing);
    }
}
