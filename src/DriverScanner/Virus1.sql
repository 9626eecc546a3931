-- Schema of Virus1.db, the database beside DriverScanner.exe (see Util.connectionString).
CREATE TABLE txnsystemmaster (id INTEGER PRIMARY KEY AUTOINCREMENT, paraname TEXT, Value TEXT);
CREATE TABLE updatedriver (id INTEGER PRIMARY KEY AUTOINCREMENT, updatevalue TEXT, date TEXT);
CREATE TABLE txnpassword (id INTEGER PRIMARY KEY AUTOINCREMENT, password TEXT);
CREATE TABLE txndriverversion1 (drivername TEXT, oldversion TEXT, newversion TEXT);
