/*
 * EF Core model-building convention: whenever a property marked with EncryptedAttribute is added,
 * it attaches one shared string-to-string EncryptionConverter and clears both value comparers.
 */
using blueControlAPI.Helper.DbColumnEncryption.Attribute;
using blueControlAPI.Helper.DbColumnEncryption.Converter;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Metadata.Conventions.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Reflection;

namespace blueControlAPI.Datamodell.Conventions;

public class EncryptedPropertyConvention : PropertyAttributeConventionBase<EncryptedAttribute>
{
    /// <summary>
    /// One instance, built with a null argument, serves every encrypted property in the model.
    /// </summary>
    private readonly ValueConverter<string, string> _encryptionConverter = new EncryptionConverter(null);

    public EncryptedPropertyConvention(ProviderConventionSetBuilderDependencies dependencies)
        : base(dependencies) { }

    protected override void ProcessPropertyAdded(IConventionPropertyBuilder propertyBuilder, EncryptedAttribute attribute, MemberInfo clrMember, IConventionContext context)
    {
        SetConversion(propertyBuilder);
    }

    private void SetConversion(IConventionPropertyBuilder? propertyBuilder)
    {
        // The true flag records the setting at data-annotation level, so explicit fluent
        // configuration can still override it. If a stronger configuration wins, the builder is
        // null and the comparer calls are skipped.
        IConventionPropertyBuilder? builder = propertyBuilder?.HasConversion(_encryptionConverter, true);
        builder?.HasValueComparer((ValueComparer?)null);
        builder?.HasProviderValueComparer((ValueComparer?)null);
    }
}
