/*
 * Handlebars helpers for templates. Nl2Br turns line breaks into "<br/>" tags. CidUriFor hands out
 * content-ID URIs and records each file in the "@cids" dictionary of the context. The two
 * SetSubjectTo forms store a subject in the view model instead of writing output.
 */
using HandlebarsDotNet;

using System.IO;

using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Helper.Templates;

internal static class HandlebarsHelperMethods
{
    public static void Nl2Br(EncodedTextWriter output, Context context, Arguments arguments)
    {
        if (arguments.Length < 1)
            return;

        // Several arguments are joined without a separator; a single null argument gives null and
        // nothing is written.
        var s = arguments.Length == 1 ? arguments[0]?.ToString() : arguments.ToStringWithSeparator(string.Empty);
        if (string.IsNullOrEmpty(s))
            return;

        var lineBreaks = new[] { '\r', '\n' };
        int i = s.IndexOfAny(lineBreaks);
        if (i < 0)
        {
            output.Write(s);
            return;
        }

        int start = 0;
        do
        {
            // Text segments go through the writer's encoding, while the tag is written unencoded.
            output.Write(new HandlebarsDotNet.StringUtils.Substring(s, start, i - start));
            output.WriteSafeString("<br/>");

            // start points at the break itself, so the original break characters follow each tag,
            // e.g. "a\nb" gives "a<br/>\nb".
            start = i;
            // A "\r\n" pair counts as one break and gets a single tag; "a\n\nb" still gives two
            // tags.
            if (i + 1 < s.Length && s[i] == '\r' && s[i + 1] == '\n')
                i++;

            i = s.IndexOfAny(lineBreaks, i + 1);
        } while (i >= 0);

        output.Write(new HandlebarsDotNet.StringUtils.Substring(s, start, s.Length - start));
    }

    public static object CidUriFor(Context context, Arguments arguments)
    {
        var filename = arguments.At<string>(0);
        var mimeType = arguments.Length > 1 ? arguments.At<string>(1) : null;
        if (!string.IsNullOrWhiteSpace(filename))
        {
            // The dictionary must be placed in the context beforehand; without it the helper
            // returns the failure text instead of throwing.
            var cidDictionary = context["@cids"] as IDictionary<string, (string cid, string? mimeType)>;
            if (cidDictionary is not null)
            {
                // The same file name always gets the same cid, and the MIME type of the first
                // request is kept.
                if (cidDictionary.TryGetValue(filename, out var cid))
                    return $"cid:{cid.cid}";
                // Numbering follows the dictionary count, e.g. "logo.png" with two entries already
                // present becomes "cid2.png".
                var newCid = $"cid{cidDictionary.Count}{Path.GetExtension(filename.AsSpan())}";
                cidDictionary.Add(filename, (newCid, mimeType));
                return $"cid:{newCid}";
            }
        }
        return $"Failed to generate cid:-URI for \"{filename}\"";
    }

    public static void SetSubjectTo(EncodedTextWriter output, Context context, Arguments arguments)
    {
        if (arguments.Length < 1)
            return;

        // The subject is only stored when the context value is a string-keyed dictionary.
        if (context.Value is not IDictionary<string, object?> viewModel)
            return;

        var s = arguments.Length == 1 ? arguments[0]?.ToString() : arguments.ToStringWithSeparator(string.Empty);

        SetSubjectTo(viewModel, s);
    }
    
    public static void SetSubjectTo(EncodedTextWriter output, BlockHelperOptions options, Context context, Arguments arguments)
    {
        if (context.Value is not IDictionary<string, object?> viewModel)
            return;

        // The block form renders its inner template and uses that text as the subject.
        var s = options.Template();

        SetSubjectTo(viewModel, s);
    }

    private static void SetSubjectTo(IDictionary<string, object?> viewModel, string? subject)
    {
        if (subject is null)
            return;
        
        // Whitespace runs collapse to one space; a subject that ends up empty leaves any earlier
        // subject in place.
        subject = StringHelper.NormalizeWhiteSpaceToSingleSpace(subject);
        if (subject.Length < 1)
            return;

        viewModel["subject"] = subject;
    }
}
