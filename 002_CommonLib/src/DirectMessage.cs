/*
 * Plain data carriers for a message with recipients, a sender, public and secure subjects, text
 * and HTML bodies and attachments, plus an address type and a success-and-message call result.
 * None of them has any behaviour.
 */
namespace CommonLib {
  public class DirectMessageDTO {
    public DirectAddress[] To { get; set; }
    public DirectAddress From { get; set; }
    public string PublicSubject { get; set; }
    public string SecureSubect { get; set; }
    public string BodyText { get; set; }
    public string BodyHtml { get; set; }
    public DirectAttachment[] Attachments { get; set; }
  }

  public class DirectAttachment {
    public string MimeType { get; set; }
    public byte[] Contents { get; set; }
    public string FileName { get; set; }
  }

  public class DirectCallResult {
    public bool Success { get; set; }
    public string Message { get; set; }
  }

  public class DirectAddress {
    public string Address { get; set; }
    public string DisplayName { get; set; }
  }
}
