/*
 * Exception that carries only a message string and adds no other data.
 */
using System;

internal sealed class TemplateException : Exception
{
    public TemplateException(string message) : base(message)
    {
    }
}
