/*
 * Declares the public enums of the sites namespace. No member has an explicit value, so each
 * member's number is its position counted from zero. Reordering a list therefore changes the
 * numbers behind existing members. EnumConverter converts PersonOrGroupChooseFromType,
 * PersonOrGroupDisplayAs and TextType to and from strings.
 */
namespace Independentsoft.Graph.Sites;

public enum AllowedFileExtensions
{
    Ade, Adp, Ani, App, Application, Asp, Asx, Bas, Bat, Bin, CGI, Chm, Class, CML, Cmt, Cpl, Crt, Csh, Css, Csv, Dcr, Deb, Dhtml, Dib, Dir, Dll, Dmg, Doc, Docm, Docx, Dot, Dotm, Dotx, Dwf, Dwg, Dxf, Emf, Eml, Eot, Eps, Exe, Fif, Flv, Gif, Gtar, Htm, Html, Ico, Ins, Isp, Jar, Jfif, Jpeg, Jpg, Jse, Zs, Key, Ksh, Lnk, Lsx, Lzh, Maff, Mam, Mhtml, Mid, Mocha, mov, Movie, mp3, mp4, Mpg, Mpp, Mpr, Ms, Msg, Msi, Mso, MsTheme, Nb, Nws, Oam, Ocx, Odc, Odp, Ods, Odt, Otf, one, onepkg, Onetoc, onetoc2, Osdx, Otp, P12, P7b, P7c, Pdf, Pfx, Pko, Pm, Png, Pnp, Po, Pot, Ppa, Pps, Ppt, Pptm, Pptx, Pub, Pwz, Qt, Rar, Reg, Rpm, Rtf, Setpay, Setreg, Sh, Shar, Sit, Slk, Spl, Spp, Ssm, Swf, tar, Tcl, Tgz, Thmx, Thn, tif, Tiff, Toc, Tsv, Ttc, Ttf, txt, Vbe, vcf, Vdx, Vrml, Vsd, Vss, Vst, Vsto, Vsw, Vsx, Vtx, Wav, Wax, Wbk, Wks, Wm, wma, Wmd, Wmf, Wml, Wmp, Wmv, Wmx, Woff, Wps, Wri, Ws, Wsc, Wsf, Wsh, wtv, Wvx, Xla, Xlam, Xll, Xlm, Xls, Xlsb, Xlsm, Xlsx, Xlt, Xltm, Xltx, Xml, Xof, Xps, Xsf, Xsl, Xsn
}

public enum CommentAction
{
    Comment, Discard, Post
}

public enum ContentTypeDocumentSet
{
    Folder, Reference, Versions
}

public enum FolderColor
{
    Black, Blue, Brown, DarkBlue, DarkGreen, Gold, GoldenRod, Gray, Green, LightBlue, LightBrown, LightGray, LightGreen, LightOrange, LightPurple, LightRed, LightTeal, LightYellow, NavyBlue, Orange, Pink, Plum, Purple, Red, Teal, White, Yellow
}

public enum FolderColorBase
{
    /// <summary>
    /// Holds the same 27 members in the same order as FolderColor, so a cast between the two enums
    /// keeps the colour name.
    /// </summary>
    Black, Blue, Brown, DarkBlue, DarkGreen, Gold, GoldenRod, Gray, Green, LightBlue, LightBrown, LightGray, LightGreen, LightOrange, LightPurple, LightRed, LightTeal, LightYellow, NavyBlue, Orange, Pink, Plum, Purple, Red, Teal, White, Yellow
}

public enum PersonOrGroupActions
{
    Comment, Invoke, LimitedView, View
}

public enum PersonOrGroupChooseFromType
{
    /// <summary>
    /// PeopleAndGroups is 0 and so the default value. ParsePersonOrGroupChooseFromType, by
    /// contrast, falls back to PeopleOnly for unmatched input.
    /// </summary>
    PeopleAndGroups, PeopleOnly
}

public enum PersonOrGroupDisplayAs
{
    /// <summary>
    /// The default value is Account, whereas the parser falls back to NameWithPresence.
    /// </summary>
    Account, Department, FirstName, Id, LastName, MobilePhone, Name, NameWithPictureAndDetails, NameWithPresence, Office, PictureOnly36x36, PictureOnly48x48, PictureOnly72x72, SipAddress, Title, Username, WorkEmail, WorkPhone
}

public enum StringValueType
{
    Append, Replace
}

public enum TextType
{
    /// <summary>
    /// default(TextType) is RichText, while ParseTextType falls back to Plain.
    /// </summary>
    RichText, Plain
}
