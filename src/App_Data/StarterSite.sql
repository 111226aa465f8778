-- The StarterSite database in SQLite (it stands in for the SQL Server Compact database of the StarterSite template).
CREATE TABLE UserProfile (UserId INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT NOT NULL UNIQUE, email TEXT);
CREATE TABLE webpages_Membership (UserId INTEGER PRIMARY KEY REFERENCES UserProfile (UserId), Password TEXT NOT NULL);
CREATE TABLE Products (ProductID INTEGER PRIMARY KEY, Name TEXT NOT NULL UNIQUE, Image TEXT NOT NULL, Price TEXT NOT NULL, Description TEXT);
INSERT INTO Products VALUES (1, 'Shirt', '~/Images/blank.png', '19.90', 'A white cotton shirt.');
INSERT INTO Products VALUES (2, 'Jeans', '~/Images/blank.png', '49.90', 'Blue denim jeans.');
INSERT INTO Products VALUES (3, 'Jacket', '~/Images/blank.png', '89.00', 'A warm winter jacket.');
