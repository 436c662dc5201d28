-- The Unit table UnitConversion reads (RawUnit's columns); turned into DataFile.db at build.
-- ConversionFactor: units per base unit of the category. UnitId 1/2/3 = C/K/F (temperature).
CREATE TABLE Unit (Id INTEGER PRIMARY KEY AUTOINCREMENT, UnitId TEXT, Name TEXT, DisplayName TEXT, Description TEXT, ConversionFactor TEXT, TypeSystem TEXT, PrefixFactor TEXT, UnitCategoryId INTEGER, ConvertTo TEXT);
INSERT INTO Unit (UnitId, Name, DisplayName, Description, ConversionFactor, TypeSystem, PrefixFactor, UnitCategoryId, ConvertTo) VALUES
('2', 'Kelvin', 'K', 'Temperature', '1', 'SI', '1', 40, '°F'),
('1', 'Celsius', '°C', 'Temperature', '1', 'SI', '1', 40, '°F'),
('3', 'Fahrenheit', '°F', 'Temperature', '1.8', 'US', '1', 40, '°C'),
('4', 'Litres per second', 'l/s', 'Flow', '1', 'SI', '1', 10, 'gpm'),
('5', 'Gallons per minute', 'gpm', 'Flow', '15.850323141', 'US', '1', 10, 'l/s'),
('6', 'Kilopascal', 'kPa', 'Pressure', '1', 'SI', '1', 20, 'psi'),
('7', 'Pounds per square inch', 'psi', 'Pressure', '0.1450377377', 'US', '1', 20, 'kPa'),
('8', 'Kilowatt', 'kW', 'Power', '1', 'SI', '1', 30, 'Btu/h'),
('9', 'British thermal units per hour', 'Btu/h', 'Power', '3412.141633', 'US', '1', 30, 'kW'),
('10', 'Metre', 'm', 'Length', '1', 'SI', '1', 50, 'ft'),
('11', 'Foot', 'ft', 'Length', '3.280839895', 'US', '1', 50, 'm'),
('12', 'Percent', '%', 'Ratio', '1', 'SI_US', '1', 60, '');
