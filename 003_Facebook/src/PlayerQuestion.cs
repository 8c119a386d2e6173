/*
 * Holds a question's text and a contact email as two strings.
 */
using UnityEngine;

public class PlayerQuestion
{
    public string cont;
    public string email;
}
