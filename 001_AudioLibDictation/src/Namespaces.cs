// Namespaces that files of this part import but that hold nothing they use.
namespace AudioLib.Misc { }
namespace CommonLib.Exception { }
namespace Localization.CaseLib { }
