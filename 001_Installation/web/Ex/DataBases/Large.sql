-- Data of Large.mdb for the Jet OLE DB stand-in (stubs/OleDb.cs): 5000 made-up contacts
CREATE TABLE Contacts (ContactID INTEGER PRIMARY KEY, FirstName TEXT, LastName TEXT, EmailAddress TEXT, ModifiedDate DATETIME);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 5000),
f(k, name) AS (VALUES (0, 'Anna'), (1, 'Bruno'), (2, 'Clara'), (3, 'David'), (4, 'Elena'), (5, 'Felix'), (6, 'Greta'), (7, 'Hugo'), (8, 'Ines'), (9, 'Jonas'), (10, 'Karin')),
l(k, name) AS (VALUES (0, 'Adler'), (1, 'Berger'), (2, 'Costa'), (3, 'Dahl'), (4, 'Ekman'), (5, 'Fischer'), (6, 'Gomez'), (7, 'Hansen'), (8, 'Iversen'), (9, 'Jensen'), (10, 'Keller'), (11, 'Lorenz'), (12, 'Moreau'))
INSERT INTO Contacts
SELECT i, f.name, l.name, lower(f.name) || '.' || lower(l.name) || i || '@example.com',
	datetime('2003-01-01', '+' || (i * 7 % 900) || ' days', '+' || (i * 3677 % 86400) || ' seconds')
FROM n JOIN f ON f.k = i % 11 JOIN l ON l.k = i % 13;
